using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using libR5;

namespace USBconsole
{
    public class USBpage
    {
        public string comment { get; set; }
        public List<string> Elements { get; set; }
        public bool used { get; set; }
        public int buttonColor { get; set; }
    }
}
