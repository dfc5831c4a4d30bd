using System;
using System.Collections.Concurrent;
using System.IO;
using System.Media;
using System.Threading;

namespace libR5
{
    /// <summary>
    /// Short tones made in memory as PCM WAV and played one after another on a background thread,
    /// so the caller never waits and consecutive beeps keep their order. Silent while
    /// Common.soundON is off and when the machine has no audio device; nothing here throws to
    /// the caller.
    /// </summary>
    public static class BeepSample
    {
        private const int sampleRate = 44100;

        private static readonly BlockingCollection<byte[]> queue = new BlockingCollection<byte[]>();
        private static Thread player;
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
            if (!Common.soundON || !audioPresent) return;
            lock (queue)
                if (player == null)
                {
                    player = new Thread(PlayQueue) { IsBackground = true, Name = "BeepSample" };
                    player.Start();
                }
            queue.Add(Wave(parts));
        }

        private static void PlayQueue()
        {
            foreach (byte[] sound in queue.GetConsumingEnumerable())
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream(sound))
                    using (SoundPlayer sp = new SoundPlayer(ms))
                        sp.PlaySync();
                }
                catch
                {
                    // a sound that cannot play is skipped; an exception here would end the program
                }
            }
        }

        // 16-bit mono PCM in a RIFF/WAVE container.
        private static byte[] Wave(short[][] parts)
        {
            int count = 0;
            foreach (short[] p in parts) count += p.Length;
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
        // Without one, Mono's SoundPlayer.PlaySync never returns and keeps a core busy.
        private static bool AudioDevicePresent()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) return true;
            return Directory.Exists("/dev/snd") || File.Exists("/dev/dsp");
        }
    }
}
