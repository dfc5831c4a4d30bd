using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using libR5;

namespace USBconsole
{
    public class TabletSchema
    {
        public TabletSchema(string text) { throw new NotImplementedException(); }
        public string Name { get; set; }
        public string Text { get; set; }
        public int servicePassword { get; set; }
        public USBgroup[] groups { get; set; }
        public USBgroup FindGroupByPassword(int password) { throw new NotImplementedException(); }
        public static int maximumGroups { get; set; }
        public static int maximumPages { get; set; }
    }
}
