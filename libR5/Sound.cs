namespace libR5
{
    /// <summary>
    /// The program's sound effects: short distinct tones played without waiting (see
    /// BeepSample), silent while Common.soundON is off.
    /// </summary>
    public static class Sound
    {
        /// <summary>Saved: a shutter, two short noise clicks.</summary>
        public static void Camera()
        {
            BeepSample.Play(BeepSample.Tone(-1, -1, 25, 0.3), BeepSample.Tone(0, 0, 60, 0), BeepSample.Tone(-1, -1, 40, 0.25));
        }

        /// <summary>An operation failed with an error: two low buzzes.</summary>
        public static void Error2()
        {
            BeepSample.Play(BeepSample.Tone(220, 220, 110, 0.4), BeepSample.Tone(0, 0, 50, 0), BeepSample.Tone(220, 220, 110, 0.4));
        }

        /// <summary>Refused: a short falling tone.</summary>
        public static void Fail()
        {
            BeepSample.Play(BeepSample.Tone(420, 260, 160, 0.4));
        }

        /// <summary>Done: two rising notes.</summary>
        public static void Ok()
        {
            BeepSample.Play(BeepSample.Tone(880, 880, 60, 0.3), BeepSample.Tone(1320, 1320, 90, 0.3));
        }

        /// <summary>A toggle or a small change: a short high click.</summary>
        public static void Pik1()
        {
            BeepSample.Play(BeepSample.Tone(1800, 1800, 25, 0.25));
        }

        /// <summary>A reset: a lower click, a little longer.</summary>
        public static void Pik2()
        {
            BeepSample.Play(BeepSample.Tone(1200, 1200, 40, 0.25));
        }

        /// <summary>Clock written: a quick falling sweep.</summary>
        public static void Pop()
        {
            BeepSample.Play(BeepSample.Tone(1400, 300, 60, 0.35));
        }

        /// <summary>Button held: a soft low tick.</summary>
        public static void puk1()
        {
            BeepSample.Play(BeepSample.Tone(600, 500, 35, 0.3));
        }

        /// <summary>Boards switched over: two quick rising clicks.</summary>
        public static void Switch2()
        {
            BeepSample.Play(BeepSample.Tone(1000, 1000, 20, 0.3), BeepSample.Tone(0, 0, 30, 0), BeepSample.Tone(1500, 1500, 20, 0.3));
        }
    }
}
