using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class ProjectFull
    {
        public ProjectFull(string name, string text) { throw new NotImplementedException(); }
        public string name { get; set; }
        public string text { get; set; }
    }
}
