using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class SCREEN
    {
        public SCREEN(string text) { throw new NotImplementedException(); }
        public SCREEN(ScreenType type, string name) { throw new NotImplementedException(); }
        public string name { get; set; }
        public ScreenType type { get; set; }
        public List<MENUitem> items { get; set; }
        public bool AlarmEnabled { get; set; }
        public int Brightness { get; set; }
        public byte Timeout { get; set; }
        public bool timeoutOFF { get; set; }
        public string TextWithMeta() { throw new NotImplementedException(); }
        public static int minimumBrightness { get; set; }
        public static int maximumBrightness { get; set; }
        public static Dictionary<ScreenType, int> dcount { get; set; }
        public static int DigitsCount(ScreenType t) { throw new NotImplementedException(); }
    }
}
