using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class mWindow : Form
    {
        public static Reply Show(string text, Form owner) { throw new NotImplementedException(); }
        public static Reply Show(string text, mWindow.WindowType type, mWindow.WindowAnswer def, Form owner) { throw new NotImplementedException(); }
        public static Reply Show(string text, Buttons buttons, icon icon, Form owner) { throw new NotImplementedException(); }
        public static Reply Show(string text, Interface type, Buttons def, Form owner) { throw new NotImplementedException(); }
        public static Reply Show(string text, MBbuttons buttons, MBicons icon, Form owner) { throw new NotImplementedException(); }
        public static void ShowError(string text) { throw new NotImplementedException(); }
        public static void ShowOK(string text) { throw new NotImplementedException(); }

        public enum WindowType
        {
            YesNo,
            YesNoCancel,
        }

        public enum WindowAnswer
        {
            First,
        }
    }
}
