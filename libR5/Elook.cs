using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class Elook
    {
        public Elook(string text, Image icon) { throw new NotImplementedException(); }
        public string text { get; set; }
        public Image icon { get; set; }
    }
}
