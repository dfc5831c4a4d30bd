using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class LAMP : UserControl
    {
        public Button button_0 { get; set; }
        public Button button_1 { get; set; }
        public Button button_tracker { get; set; }
        public Label label1 { get; set; }
        public bool sameBehave0 { get; set; }
        public bool sameBehave1 { get; set; }
        public int sameSound1 { get; set; }
        public string sameTrack { get; set; }
        public void Reset() { throw new NotImplementedException(); }
    }
}
