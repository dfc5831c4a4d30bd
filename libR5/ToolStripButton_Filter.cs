using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class ToolStripButton_Filter : ToolStripButton
    {
        public FilterState state { get; set; }
    }
}
