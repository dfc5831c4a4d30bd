namespace libR5
{
    /// <summary>
    /// What a board declares of itself on each scan: its program, whether it runs, read
    /// protection, its load and its clock. An empty declaration stands for a board that has not
    /// answered.
    /// </summary>
    public class Declaration
    {
        // bits of a board's status byte
        public const byte statusRunning = 1;      // a program is there and runs (defrosted)
        public const byte statusProtected = 2;    // the program is protected from reading
                                                  // (4: the board runs as master of the local network)

        public bool Defrosted { get; set; }
        // bytes of the program in flash, 0 = no program
        public uint FlashProgramLength { get; set; }
        public bool ReadProtection { get; set; }
        // the board's clock, as text
        public string Time { get; set; } = "";
        // the share of its cycle time the program takes, in percent
        public int Workload { get; set; }

        /// <summary>
        /// True when the status byte says a program is there and runs.
        /// </summary>
        public static bool DeviceIsProgramed(byte status)
        {
            return (status & statusRunning) != 0;
        }
    }
}
