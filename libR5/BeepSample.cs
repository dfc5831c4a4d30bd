using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Threading;

namespace libR5
{
    /// <summary>
    /// Short tones made in memory as PCM WAV and played one after another on a background thread,
    /// so the caller never waits and consecutive beeps keep their order. Silent while
    /// Common.soundON is off, when the machine has no audio device, and after the first playback
    /// failure; nothing here throws to the caller.
    /// </summary>
    public static class BeepSample
    {
        private const int sampleRate = 44100;
        // Tones asked for while more than this is still waiting are dropped, so a caller that
        // beeps faster than the sound plays cannot pile up a backlog.
        private const int maximumQueuedMs = 2000;

        private static readonly BlockingCollection<KeyValuePair<byte[], int>> queue = new BlockingCollection<KeyValuePair<byte[], int>>();
        private static readonly object sync = new object();
        private static Thread player;
        private static int queuedMs;
        private static bool failed;
        private static readonly bool audioPresent = AudioDevicePresent();

        /// <summary>A sine tone of the given frequency (Hz) and duration (ms).</summary>
        public static void Beep(int frequency, uint duration)
        {
            Play(Tone(frequency, frequency, (int)duration, 0.35));
        }

        /// <summary>
        /// Samples of a tone sweeping from f0 to f1 Hz over ms milliseconds at the given volume
        /// (0..1), with short fades at both ends; f0 = 0 gives silence and f0 &lt; 0 noise.
        /// </summary>
        internal static short[] Tone(int f0, int f1, int ms, double volume)
        {
            int n = Math.Max(0, sampleRate * ms / 1000);
            short[] samples = new short[n];
            if (f0 == 0) return samples;
            int fade = Math.Min(sampleRate * 4 / 1000, n / 4);
            Random noise = new Random(n);
            double phase = 0;
            for (int i = 0; i < n; i++)
            {
                double f = f0 + (double)(f1 - f0) * i / n;
                phase += 2 * Math.PI * f / sampleRate;
                double v = f0 < 0 ? noise.NextDouble() * 2 - 1 : Math.Sin(phase);
                double envelope = 1;
                if (i < fade) envelope = (double)i / fade;
                else if (i >= n - fade) envelope = (double)(n - 1 - i) / fade;
                samples[i] = (short)(v * envelope * volume * short.MaxValue);
            }
            return samples;
        }

        /// <summary>Queues the parts, joined, as one sound.</summary>
        internal static void Play(params short[][] parts)
        {
            try
            {
                if (!Common.soundON || !audioPresent || failed) return;
                int count = 0;
                foreach (short[] p in parts) count += p.Length;
                int ms = count * 1000 / sampleRate;
                lock (sync)
                {
                    if (queuedMs + ms > maximumQueuedMs) return;
                    queuedMs += ms;
                    if (player == null)
                    {
                        player = new Thread(PlayQueue) { IsBackground = true, Name = "BeepSample" };
                        player.Start();
                    }
                }
                queue.Add(new KeyValuePair<byte[], int>(Wave(parts, count), ms));
            }
            catch
            {
                failed = true;
            }
        }

        private static void PlayQueue()
        {
            foreach (KeyValuePair<byte[], int> sound in queue.GetConsumingEnumerable())
            {
                try
                {
                    if (!failed)
                        using (MemoryStream ms = new MemoryStream(sound.Key))
                        using (SoundPlayer sp = new SoundPlayer(ms))
                            sp.PlaySync();
                }
                catch
                {
                    failed = true;
                }
                lock (sync) queuedMs -= sound.Value;
            }
        }

        // 16-bit mono PCM in a RIFF/WAVE container.
        private static byte[] Wave(short[][] parts, int count)
        {
            int dataBytes = count * 2;
            using (MemoryStream ms = new MemoryStream(44 + dataBytes))
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                w.Write(new[] { 'R', 'I', 'F', 'F' });
                w.Write(36 + dataBytes);
                w.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                w.Write(16);
                w.Write((short)1);
                w.Write((short)1);
                w.Write(sampleRate);
                w.Write(sampleRate * 2);
                w.Write((short)2);
                w.Write((short)16);
                w.Write(new[] { 'd', 'a', 't', 'a' });
                w.Write(dataBytes);
                foreach (short[] p in parts)
                    foreach (short s in p) w.Write(s);
                w.Flush();
                return ms.ToArray();
            }
        }

        // Windows always has a sound output; elsewhere a sound card shows up as /dev/snd or /dev/dsp.
        private static bool AudioDevicePresent()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) return true;
            return Directory.Exists("/dev/snd") || File.Exists("/dev/dsp");
        }
    }
}
