using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class PROFILE
    {
        public PROFILE(string name)
        {
            PortTemplates = new Dictionary<string, PORTtemplate>();
            extractedName = "";
            VersionText = "";
            if (name == "") return;   // no profile
            throw new NotImplementedException();
        }
        public Dictionary<string, PORTtemplate> PortTemplates { get; set; }
        public ScreenType EmbeddedScreen { get; set; }
        public int Flash { get; set; }
        public int RAM { get; set; }
        public double creationDays { get; set; }
        public bool SuccessfullyCreatedFromCode { get; set; }
        public bool SuccessfullyCreatedFromFile { get; set; }
        public string VersionText { get; set; }
        public string extractedName { get; set; }
        public string MakeTextForHardwareDescriptor() { throw new NotImplementedException(); }
    }
}
