using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public static class DebugWatch
    {
        public static void ParseList(string[] list) { throw new NotImplementedException(); }
        public static string TextForProjectFile() { throw new NotImplementedException(); }
    }
}
