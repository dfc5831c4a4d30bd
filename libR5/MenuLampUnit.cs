using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class MenuLampUnit
    {
        public string TrackElement { get; set; }
        public int Sound { get; set; }
        public LampBehavior B0 { get; set; }
        public LampBehavior B1 { get; set; }
    }
}
