using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class ASM
    {
        public bool breakpoint { get; set; }
        public int episodeNumber { get; set; }
        public bool IsJump { get; set; }
        public bool lighted { get; set; }
        public ASM.Mnemonic mnemo { get; set; }
        public string TextSecondOperator(bool isPointer, STACK stack, out bool error) { throw new NotImplementedException(); }

        public enum TimeAsm
        {
            SEC,
            MIN,
            HOUR,
            DAY,
            DATE,
            MONTH,
            YEAR,
        }

        public enum Mnemonic
        {
            Formula,
            INIT,
        }
    }
}
