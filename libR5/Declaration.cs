using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class Declaration
    {
        public bool Defrosted { get; set; }
        public uint FlashProgramLength { get; set; }
        public bool ReadProtection { get; set; }
        public string Time { get; set; }
        public int Workload { get; set; }
        public static bool DeviceIsProgramed(byte status) { throw new NotImplementedException(); }
    }
}
