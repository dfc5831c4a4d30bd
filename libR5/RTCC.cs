using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public static class RTCC
    {
        public static string GetCurrentClock() { throw new NotImplementedException(); }
        public static byte[] getCurrentTime_7bytes() { throw new NotImplementedException(); }
        public static string GetSimpleTimeString(DateTime t) { throw new NotImplementedException(); }
    }
}
