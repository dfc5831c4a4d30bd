namespace libR5
{
    /// <summary>
    /// Project-wide settings kept in the project text.
    /// </summary>
    public class ProjectConfig
    {
        /// <summary>
        /// The boards refuse to give the program back when it was written with this set.
        /// </summary>
        public bool ReadProtection { get; set; }
    }
}
