using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public static class picture
    {
        public static Cursor CreateTextCursor(string text, Font font, Color fore, Color back) { throw new NotImplementedException(); }
        public static Cursor CreateTextCursor(string text, Font font, ToolTip tip) { throw new NotImplementedException(); }
        public static void PaintTabletButtonSymbol(Button b, PaintEventArgs e, USBpage page, bool selected, decimal k1, decimal k2) { throw new NotImplementedException(); }
    }
}
