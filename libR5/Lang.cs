using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public static class Lang
    {
        public static Image countryFLAG { get; set; }
        public static string languageExtention { get; set; }
        public static void Init(string folder) { throw new NotImplementedException(); }
        public static void CreateTranslator(string language) { throw new NotImplementedException(); }
        public static Image extractCountryFlag(byte[] data) { throw new NotImplementedException(); }
        public static string TranslateAndCheck(string text) { throw new NotImplementedException(); }
    }
}
