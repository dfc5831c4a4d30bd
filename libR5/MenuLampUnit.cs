namespace libR5
{
    /// <summary>
    /// One lamp of a screen menu item. B0 is the lamp while its tracked element is zero (or when
    /// it tracks nothing), B1 while the tracked element is not zero, with Sound, an index of the
    /// form's buzzer patterns, played then.
    /// </summary>
    public class MenuLampUnit
    {
        public string TrackElement { get; set; } = "";
        public int Sound { get; set; }
        public LampBehavior B0 { get; } = new LampBehavior();
        public LampBehavior B1 { get; } = new LampBehavior();

        /// <summary>True when nothing differs from a new lamp.</summary>
        internal bool IsDefault
        {
            get { return TrackElement == "" && Sound == 0 && B0.ColorIndex == 0 && B0.Blink == 0
                    && B1.ColorIndex == 0 && B1.Blink == 0; }
        }
    }
}
