using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class ELEMENT
    {
        public KIND Type { get; set; }
        public int Device { get; set; }
        public string portmark { get; set; }
        public PortParameter portParameter { get; set; }
        public string comment { get; set; }
        public string error { get; set; }
        public Image Icon { get; set; }
        public bool IsBinaryPort { get; set; }
        public bool IsPort { get; set; }
        public bool IsPortInput { get; set; }
        public bool IsPortOutput { get; set; }
        public bool isUsedInFormulas { get; set; }
        public int K_max { get; set; }
        public int K_min { get; set; }
        public int K_step { get; set; }
        public int K_value { get; set; }
        public string savedValue { get; set; }
        public bool selectedRow { get; set; }
        public string sensorName { get; set; }
        public string TypeText { get; set; }
        public string TypeTipMessage { get; set; }
        public string UnitSign { get; set; }
        public Watch W { get; set; }
        public static string binToken { get; set; }
        public static string enabledUnitsChars { get; set; }
        public static string[] standartUnits { get; set; }
        public static Dictionary<string, Elook> IconAndText { get; set; }
        public static void DefineElementTypeFromBrief(string brief, out KIND kind) { throw new NotImplementedException(); }
        public static bool PortIsOutput(KIND kind) { throw new NotImplementedException(); }
    }
}
