using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class SensorPoint
    {
        public SensorPoint(int input, int value) { throw new NotImplementedException(); }
        public SensorPoint(string input, string value) { throw new NotImplementedException(); }
        public int Input { get; set; }
        public int Value { get; set; }
    }
}
