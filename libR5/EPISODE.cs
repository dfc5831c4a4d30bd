using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class EPISODE
    {
        public EPISODE(string text) { throw new NotImplementedException(); }
        public string Text { get; set; }
        public string TextForFile { get; set; }
        public bool Error { get; set; }
        public string ErrorText { get; set; }
        public bool IsComment { get; set; }
        public bool IsConditionalPass { get; set; }
        public int level { get; set; }
        public PassType Pass { get; set; }
        public string passError { get; set; }
        public List<Prim> primitives { get; set; }
        public int episode_skipIfzero { get; set; }
        public int episode_skipFinaly { get; set; }
        public bool foundSelectedElements_setInFormula { get; set; }
        public bool foundSelectedElements_usedInFormula { get; set; }
        public int ReplaceNominals(string find, string replace) { throw new NotImplementedException(); }
    }
}
