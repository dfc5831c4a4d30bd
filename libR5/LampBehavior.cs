namespace libR5
{
    /// <summary>
    /// One state of a screen lamp: its colour (an index of the form's colour list, 0 black =
    /// dark) and its flashing mode (a BlinkerType value).
    /// </summary>
    public class LampBehavior
    {
        public int ColorIndex { get; set; }
        public int Blink { get; set; }

        /// <summary>
        /// The state as the board stores it: the colour in the low four bits, the flashing mode
        /// in the high four.
        /// </summary>
        public byte BYTE
        {
            get { return (byte)((Blink & 0x0F) << 4 | ColorIndex & 0x0F); }
        }
    }
}
