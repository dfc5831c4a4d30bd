using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class SCENARIO
    {
        public SCENARIO(string text) { throw new NotImplementedException(); }
        public List<EPISODE> Episodes { get; set; }
        public List<ASM> Steps { get; set; }
        public bool syntaxError { get; set; }
        public string compileError { get; set; }
        public string Text { get; set; }
        public void ClearExecutionLights() { throw new NotImplementedException(); }
        public void ReplaceMembersNominals(string oldName, string newName) { throw new NotImplementedException(); }
        public void FindIFrange(int line, ref int begin, ref int end) { throw new NotImplementedException(); }
        public void ReorderPassLevels() { throw new NotImplementedException(); }
    }
}
