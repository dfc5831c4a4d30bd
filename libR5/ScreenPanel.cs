using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class ScreenPanel : DataGridView
    {
        public bool dontHandleSelectionChange { get; set; }
        public void AddNode(MenuItemType t) { throw new NotImplementedException(); }
        public void DefineEncoderBehavior() { throw new NotImplementedException(); }
        public void Fill(List<MENUitem> items) { throw new NotImplementedException(); }
    }
}
