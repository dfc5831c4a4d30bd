namespace libR5
{
    /// <summary>
    /// The settings of a port element, saved with it. P64 is the setting word written to the
    /// board: either the index of the chosen option in a list (PWM frequency, thermometer
    /// resolution) or, for the on/off settings (active level, counted edge, period, AC mode),
    /// its bit 0. Average is the averaging of an analog input.
    /// </summary>
    public class PortParameter
    {
        public ulong P64 { get; set; }
        public int OptionBit0 => (int)(P64 & 1);
        public bool OptionBitSet
        {
            get => (P64 & 1) != 0;
            set
            {
                if (value) P64 |= 1;
                else P64 &= ~1UL;
            }
        }
        public int Average { get; set; }
        public void ToggleOptionBit0()
        {
            P64 ^= 1;
        }
    }
}
