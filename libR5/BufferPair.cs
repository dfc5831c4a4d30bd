namespace libR5
{
    /// <summary>
    /// One element in a board's RAM: A the current value, B the value of the previous cycle
    /// (both in tenths), index its position in the board's RAM image.
    /// </summary>
    public class BufferPair
    {
        public int A { get; set; }
        public int B { get; set; }
        public int index { get; set; }
    }
}
