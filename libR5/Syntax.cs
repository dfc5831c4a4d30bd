using System;
using System.Globalization;
using System.Text;

namespace libR5
{
    /// <summary>
    /// Fixed texts, the character sets of the editors, and numbers as text. Values are ints in
    /// tenths: 12.3 is kept as 123 and written "12.3".
    /// </summary>
    public static class Syntax
    {
        /// <summary>
        /// Prefix of the tip line that tells what the right button does.
        /// </summary>
        public static string RightButtonText => Lang.TranslateAndCheck("right button") + ": ";
        /// <summary>
        /// Prefix of the tip line that tells what a double click does.
        /// </summary>
        public static string DoubleClickText => Lang.TranslateAndCheck("double click") + ": ";

        /// <summary>
        /// Characters allowed in project, screen, tablet and sensor names besides letters and
        /// digits. The names are file names, so no point, no slash and no colon.
        /// </summary>
        public static string projectNameEnabledSymbols { get; set; } = "_-";
        /// <summary>
        /// Characters allowed in a comment episode besides letters and digits: space and the
        /// printable ASCII signs.
        /// </summary>
        public static string posibleSigns_comment { get; set; } = " !\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~";
        /// <summary>
        /// Characters allowed in a formula besides letters and digits: what the formula editor
        /// offers. Space separates names, then the keypad signs (set, arithmetic, brackets, logic,
        /// comparisons, decimal point), the two separators, backspace (the delete button) and
        /// the line break of multi-line formulas.
        /// </summary>
        public static string posibleSigns_formula { get; set; } = " :+-*/()&|=<>." + Separator.Before + Separator.Available + "\b\r";

        /// <summary>
        /// A number as text with a point. Ranged: rounded to tenths, the grid of the stored
        /// values; otherwise every digit is kept. Trailing zeros are dropped: 12.50 gives "12.5".
        /// </summary>
        public static string decimalToString_rangedInt(decimal value, bool ranged)
        {
            if (ranged) value = Math.Round(value, 1, MidpointRounding.AwayFromZero);
            return Common.StringFromDecimal(value);
        }

        /// <summary>
        /// A stored int as text: divided by ten ("125" gives "12.5") or as it is.
        /// </summary>
        public static string IntToString(int value, bool divideBy10)
        {
            if (divideBy10) return decimalToString_rangedInt((decimal)value / 10, true);
            return value.ToString(Common.culture);
        }

        /// <summary>
        /// Decimal text to an int in tenths: "23.5" gives 235, "-1" gives -10. A comma counts as
        /// the point. Text that is no number gives 0; a value beyond the int range is held at the
        /// nearest limit.
        /// </summary>
        public static int IntValueFromDecimalString(string text)
        {
            decimal d;
            if (!decimal.TryParse(text.Trim().Replace(',', '.'), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, Common.culture, out d))
                return 0;
            d = Math.Round(d * 10, MidpointRounding.AwayFromZero);
            if (d > int.MaxValue) return int.MaxValue;
            if (d < int.MinValue) return int.MinValue;
            return (int)d;
        }

        /// <summary>
        /// Signed decimal text to an int in tenths, the inverse of decimalToString_rangedInt(value / 10, true):
        /// "-12.5" gives -125.
        /// </summary>
        public static int StringToIntSigned(string text)
        {
            return IntValueFromDecimalString(text);
        }

        /// <summary>
        /// The text between the first '[' and the next ']'; "" when there is none.
        /// </summary>
        public static string GetValueFromSquareBrackets(string text)
        {
            int begin = text.IndexOf('[');
            if (begin == -1) return "";
            int end = text.IndexOf(']', begin + 1);
            if (end == -1) return "";
            return text.Substring(begin + 1, end - begin - 1);
        }

        /// <summary>
        /// An element comment is a second name of the element in formulas, so it must read as one
        /// name there: a letter, then letters and digits only. An empty comment (no second name)
        /// is possible.
        /// </summary>
        public static bool TestIfStringIsPossibleForComment(string text)
        {
            if (text == "") return true;
            if (!char.IsLetter(text[0])) return false;
            foreach (char c in text)
                if (!char.IsLetterOrDigit(c)) return false;
            return true;
        }

        /// <summary>
        /// A "key: value" line of the project, screen and tablet texts: false without a colon; the value
        /// loses one leading space and a line-end \r.
        /// </summary>
        public static bool SplitKeyValue(string line, out string key, out string value)
        {
            key = value = null;
            int colon = line.IndexOf(':');
            if (colon < 0) return false;
            key = line.Substring(0, colon);
            value = line.Substring(colon + 1).TrimEnd('\r');
            if (value.StartsWith(" ")) value = value.Substring(1);
            return true;
        }

        /// <summary>
        /// A text kept on one line of a file: a backslash is written "\\", a line break "\n", a
        /// carriage return "\r".
        /// </summary>
        public static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>The inverse of Escape; a backslash before any other character stays.</summary>
        public static string Unescape(string text)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char n = i + 1 < text.Length ? text[i + 1] : ' ';
                if (text[i] == '\\' && (n == 'n' || n == 'r' || n == '\\'))
                {
                    sb.Append(n == 'n' ? '\n' : n == 'r' ? '\r' : '\\');
                    i++;
                }
                else sb.Append(text[i]);
            }
            return sb.ToString();
        }

        /// <summary>A number as the files write it, whatever the culture.</summary>
        public static string Number(long n)
        {
            return n.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>A number of a file; missing when the text is no int.</summary>
        public static int Int(string text, int missing = 0)
        {
            int n;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n;
            return missing;
        }
    }
}
