using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class Prim
    {
        public string nominal { get; set; }
        public ASM.Mnemonic mnemo { get; set; }
        public bool HasRealElement { get; set; }
        public bool isOperator { get; set; }
        public bool IsSeparator { get; set; }
        public string operatorSign { get; set; }
        public string Text_nominal { get; set; }
        public string TextPrefix { get; set; }
        public PrimError error { get; set; }
    }
}
