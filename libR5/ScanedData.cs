using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class ScanedData
    {
        public Declaration declaration;
        public PROFILE profile;
        public bool wasScaneedColor { get; set; }
        public bool dataOK { get; set; }
        public List<int> data { get; set; }
        public bool foundProfileNameInFiles { get; set; }
    }
}
