using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public static class Syntax
    {
        public static string RightButtonText { get; set; }
        public static string DoubleClickText { get; set; }
        public static string projectNameEnabledSymbols { get; set; }
        public static string posibleSigns_comment { get; set; }
        public static string posibleSigns_formula { get; set; }
        public static string decimalToString_rangedInt(decimal value, bool ranged) { throw new NotImplementedException(); }
        public static string IntToString(int value, bool divideBy10) { throw new NotImplementedException(); }
        public static int IntValueFromDecimalString(string text) { throw new NotImplementedException(); }
        public static int StringToIntSigned(string text) { throw new NotImplementedException(); }
        public static string GetValueFromSquareBrackets(string text) { throw new NotImplementedException(); }
        public static bool TestIfStringIsPossibleForComment(string text) { throw new NotImplementedException(); }
    }
}
