using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public static class Common
    {
        public static bool soundON { get; set; }
        public static bool tooltipsON { get; set; }
        public static bool filterPanelON { get; set; }
        public static bool chronePanelON { get; set; }
        public static bool namePresentationBrief { get; set; }
        public static string progVersion { get; set; }
        public static int devicesQty { get; set; }
        public static CultureInfo culture { get; set; }
        public static string[] days { get; set; }
        public static string configHeader_splitSize { get; set; }
        public static string configHeader_filtersState { get; set; }
        public static string configHeader_windowsSelection(int i) { throw new NotImplementedException(); }
        public static void LoadONOFFsettings() { throw new NotImplementedException(); }
        public static string StringFromDecimal(decimal d) { throw new NotImplementedException(); }
    }
}
