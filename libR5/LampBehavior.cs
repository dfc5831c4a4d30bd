using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class LampBehavior
    {
        public byte BYTE { get; set; }
        public int ColorIndex { get; set; }
        public int Blink { get; set; }
    }
}
