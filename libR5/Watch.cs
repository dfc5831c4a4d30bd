using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class Watch
    {
        public bool enabled { get; set; }
        public string Text { get; set; }
        public string ValueText { get; set; }
        public bool set { get; set; }
        public int Value { get; set; }
        public void RotateOperator() { throw new NotImplementedException(); }
    }
}
