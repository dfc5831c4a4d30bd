/*
 * Entry point: enables visual styles, turns off compatible text rendering and runs FormBoard as
 * the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace base5
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormBoard());
        }
    }
}
