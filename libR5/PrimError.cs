namespace libR5
{
    /// <summary>
    /// The error of one primitive of a formula.
    /// </summary>
    public class PrimError
    {
        /// <summary>
        /// No error.
        /// </summary>
        public bool Absent => Text == "";
        /// <summary>
        /// What is wrong, "" when nothing is.
        /// </summary>
        public string Text { get; set; } = "";
    }
}
