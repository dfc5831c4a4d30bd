namespace libR5
{
    /// <summary>
    /// The embedded screen of a board, as its hardware profile names it, and the type of a
    /// project screen made for it.
    /// </summary>
    public enum ScreenType
    {
        /// <summary>No embedded screen.</summary>
        none,
        no = none,
        /// <summary>One row of six digits with six lamps.</summary>
        single,
        /// <summary>The power-supply panel: eight digits with eight lamps.</summary>
        PSU,
    }
}
