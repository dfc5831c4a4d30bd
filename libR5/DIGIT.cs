using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class DIGIT : UserControl
    {
        public Button button_a { get; set; }
        public Label label_mask { get; set; }
        public Panel panel { get; set; }
    }
}
