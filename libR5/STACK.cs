namespace libR5
{
    /// <summary>
    /// The evaluation stack of a board in the debugger. P holds the values (tenths), position is
    /// the index of the top value, -1 when the stack is empty.
    /// </summary>
    public class STACK
    {
        public STACK()
        {
            // room for 16 values
            P = new int[16];
            position = -1;
        }
        public int[] P { get; set; }
        public int position { get; set; }
    }
}
