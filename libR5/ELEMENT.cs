using System.Collections.Generic;
using System.Drawing;

namespace libR5
{
    /// <summary>
    /// A project element: a variable, a constant or a port of a board. Its brief name is its key
    /// in PROJECT.Elements; the brief starts with the prefix of its kind followed by a number.
    /// </summary>
    public class ELEMENT
    {
        public KIND Type { get; set; } = KIND.variable;
        /// <summary>
        /// The board the element belongs to, -1 for none.
        /// </summary>
        public int Device { get; set; } = -1;
        /// <summary>
        /// The port of the board's profile the element is assigned to, "" for none.
        /// </summary>
        public string portmark { get; set; } = "";
        public PortParameter portParameter { get; set; } = new PortParameter();
        public string comment { get; set; } = "";
        public string error { get; set; } = "";
        public Image Icon => IconAndText[TypeText].icon;
        public bool IsPort => Type != KIND.variable && Type != KIND.constant;
        public bool IsPortOutput => PortIsOutput(Type);
        public bool IsPortInput => IsPort && !IsPortOutput;
        /// <summary>
        /// Ports whose value is on or off.
        /// </summary>
        public bool IsBinaryPort => Type == KIND.OUT_digit || Type == KIND.IN_digit || Type == KIND.IN_photoI;
        public bool isUsedInFormulas { get; set; }
        // limits, start value and wheel step of a constant, in tenths
        public int K_max { get; set; } = 1000;
        public int K_min { get; set; } = 0;
        public int K_step { get; set; } = 1;
        public int K_value { get; set; } = 0;
        /// <summary>
        /// A debug value saved with the project (the RAM value A as text), "" when none.
        /// </summary>
        public string savedValue { get; set; } = "";
        public bool selectedRow { get; set; }
        /// <summary>
        /// The sensor library entry that converts an analog input.
        /// </summary>
        public string sensorName { get; set; } = "";
        public string TypeText => Type.ToString();
        public string TypeTipMessage => IconAndText[TypeText].text;
        public string UnitSign { get; set; } = "";
        public Watch W { get; set; } = new Watch();

        /// <summary>
        /// The unit that shows a value as on/off.
        /// </summary>
        public static string binToken { get; } = "bin";
        /// <summary>
        /// Characters a unit may hold besides letters and digits.
        /// </summary>
        public static string enabledUnitsChars { get; } = "%/°.-_^";
        public static string[] standartUnits { get; } =
            { "°C", "%", "V", "mV", "A", "mA", "W", "kW", "Hz", "rpm", "s", "min", "h", "bar", "Pa", "l", "m", "mm" };
        /// <summary>
        /// Name and icon of each kind, keyed by the KIND name; the form fills it for the current
        /// language.
        /// </summary>
        public static Dictionary<string, Elook> IconAndText { get; set; } = new Dictionary<string, Elook>();

        /// <summary>
        /// The first letters of the brief names of each kind.
        /// </summary>
        internal static readonly Dictionary<KIND, string> briefPrefix = new Dictionary<KIND, string>
        {
            { KIND.variable, "V" },
            { KIND.constant, "K" },
            { KIND.OUT_digit, "R" },
            { KIND.OUT_PWM, "PWM" },
            { KIND.OUT_analog, "DAC" },
            { KIND.IN_analog, "ADC" },
            { KIND.IN_digit, "D" },
            { KIND.IN_photoI, "OPT" },
            { KIND.Thermometer, "DLS" },
            { KIND.Counter, "CNT" },
            { KIND.FreqMeter, "FRQ" },
        };

        /// <summary>
        /// The kind a brief name was made for (see PROJECT.SelectNewBriefName): its letters before
        /// the number. A brief with an unknown prefix is taken for a variable.
        /// </summary>
        public static void DefineElementTypeFromBrief(string brief, out KIND kind)
        {
            string prefix = brief.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            kind = KIND.variable;
            foreach (var pair in briefPrefix)
                if (pair.Value == prefix) kind = pair.Key;
        }

        public static bool PortIsOutput(KIND kind)
        {
            return kind == KIND.OUT_digit || kind == KIND.OUT_PWM || kind == KIND.OUT_analog;
        }
    }
}
