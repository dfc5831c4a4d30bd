using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class Template
    {
        public Template(string name) { throw new NotImplementedException(); }
        public Template(string name, string text) { throw new NotImplementedException(); }
        public List<EPISODE> episodes { get; set; }
        public Dictionary<string, string> extractedRefs { get; set; }
        public void AddNewEpisode(string text) { throw new NotImplementedException(); }
        public static string extention { get; set; }
        public static string defaultName { get; set; }
    }
}
