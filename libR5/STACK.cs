using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class STACK
    {
        public int[] P { get; set; }
        public int position { get; set; }
    }
}
