using System.Drawing;

namespace USBconsole
{
    /// <summary>
    /// A group of pages of a tablet, entered with its password. Group 0 is the start group and
    /// has no password.
    /// </summary>
    public class USBgroup
    {
        /// <summary>
        /// The colours the pages' buttons have until one is chosen, page by page.
        /// </summary>
        public static Color[] defaultButtonColors { get; } = new Color[]
        {
            Color.Black, Color.DarkGray, Color.Red, Color.Gold, Color.Green,
            Color.Cyan, Color.DodgerBlue, Color.MediumOrchid, Color.DarkGoldenrod, Color.White
        };

        public USBgroup()
        {
            pages = new USBpage[TabletSchema.maximumPages];
            for (int i = 0; i < pages.Length; i++)
                pages[i] = new USBpage { buttonColor = defaultButtonColors[i].ToArgb() };
        }
        public USBpage[] pages { get; set; }
        /// <summary>
        /// The group's password, 0..9999; -1 is no password.
        /// </summary>
        public int password { get; set; } = -1;
    }
}
