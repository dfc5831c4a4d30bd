using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class EditBox : TextBox
    {
        public Color colorDefaultBack { get; set; }
        public string enabledSymbols { get; set; }
        public Control FocusingControl { get; set; }
        public bool ignoreTextChange { get; set; }
        public string textBeforeEditing { get; set; }
        public void StopEditing() { throw new NotImplementedException(); }
    }
}
