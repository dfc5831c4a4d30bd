using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class MENUitem
    {
        public string brief { get; set; }
        public MenuItemType Type { get; set; }
        public int level { get; set; }
        public List<MenuLampUnit> lamps { get; set; }
        public bool CanBeMasked { get; set; }
        public bool HideComa { get; set; }
        public long maskArray { get; set; }
        public int maskEnableBits { get; set; }
        public bool TimeoutEnabled { get; set; }
        public byte CW { get; set; }
        public byte CCW { get; set; }
        public byte click { get; set; }
        public byte Mask(int digit) { throw new NotImplementedException(); }
        public bool MaskEnabled(int digit) { throw new NotImplementedException(); }
        public void SetMask(int digit, bool enabled) { throw new NotImplementedException(); }
    }
}
