using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public enum BlinkerType
    {
        steady,
        blinkLed,
        dim,
        on,
        onbeep,
        onbeepC,
        onbeepCE,
    }
}
