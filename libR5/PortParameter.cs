using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class PortParameter
    {
        public ulong P64 { get; set; }
        public int OptionBit0 { get; set; }
        public bool OptionBitSet { get; set; }
        public int Average { get; set; }
        public void ToggleOptionBit0() { throw new NotImplementedException(); }
    }
}
