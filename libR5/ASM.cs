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

        /// <summary>
        /// Operations of the board. The formula parser gives each primitive the one it stands for
        /// (Prim.mnemo): an element reference is Formula, a number NUMBER, a clock word TIME, the
        /// network sign LAN, the set mark SET, brackets and line breaks NONE.
        /// </summary>
        public enum Mnemonic
        {
            Formula,
            INIT,
            NUMBER,
            TIME,
            LAN,
            SET,
            ADD,
            SUB,
            MUL,
            DIV,
            NEG,
            AND,
            OR,
            EQ,
            NE,
            LS,
            GT,
            LE,
            GE,
            NONE,
        }
    }
}
