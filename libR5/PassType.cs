using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public enum PassType
    {
        NOT_SET,
        IF_binded,
        ELSE_IF,
        ELSE,
        IF_end,
    }
}
