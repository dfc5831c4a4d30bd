using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using libR5;

namespace USBconsole
{
    public class USBgroup
    {
        public USBpage[] pages { get; set; }
        public int password { get; set; }
    }
}
