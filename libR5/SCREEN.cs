using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace libR5
{
    /// <summary>
    /// A menu for a board's embedded screen: its digits and lamps show the selected item, the
    /// board's encoder moves through the items.
    ///
    /// The text (TextWithMeta) is one "key: value" a line:
    ///   name, type (ScreenType number), alarm (0|1), brightness, timeout (seconds, 0 = off);
    ///   then each item: "item: level kind timeout hideComa maskEnableBits maskArray brief"
    ///   (kind a MenuItemType number, timeout and hideComa 0|1, the brief is the rest of the
    ///   line), followed by its lamps that differ from a new one:
    ///   "lamp: place B0colour B0blink B1colour B1blink sound tracker" (the tracked element is
    ///   the rest of the line).
    /// </summary>
    public class SCREEN
    {
        private const string keyName = "name";
        private const string keyType = "type";
        private const string keyAlarm = "alarm";
        private const string keyBrightness = "brightness";
        private const string keyTimeout = "timeout";
        private const string keyItem = "item";
        private const string keyLamp = "lamp";

        public SCREEN(string text) : this(ScreenType.none, "")
        {
            MENUitem M = null;
            foreach (string line in text.Split('\n'))
            {
                string key, value;
                if (!Syntax.SplitKeyValue(line, out key, out value)) continue;
                switch (key)
                {
                    case keyName: name = value; break;
                    case keyType: type = (ScreenType)Syntax.Int(value); break;
                    case keyAlarm: AlarmEnabled = value == "1"; break;
                    case keyBrightness: Brightness = Syntax.Int(value); break;
                    case keyTimeout: Timeout = (byte)Syntax.Int(value); break;
                    case keyItem:
                        {
                            string[] f = value.Split(new[] { ' ' }, 7);
                            if (f.Length < 7) break;
                            M = new MENUitem
                            {
                                level = Syntax.Int(f[0]),
                                Type = (MenuItemType)Syntax.Int(f[1]),
                                TimeoutEnabled = f[2] == "1",
                                HideComa = f[3] == "1",
                                maskEnableBits = Syntax.Int(f[4]),
                                maskArray = Long(f[5]),
                                brief = f[6],
                            };
                            items.Add(M);
                            break;
                        }
                    case keyLamp:
                        {
                            string[] f = value.Split(new[] { ' ' }, 7);
                            if (M == null || f.Length < 7) break;
                            int place = Syntax.Int(f[0]);
                            if (place < 0 || place >= M.lamps.Count) break;
                            MenuLampUnit L = M.lamps[place];
                            L.B0.ColorIndex = Syntax.Int(f[1]);
                            L.B0.Blink = Syntax.Int(f[2]);
                            L.B1.ColorIndex = Syntax.Int(f[3]);
                            L.B1.Blink = Syntax.Int(f[4]);
                            L.Sound = Syntax.Int(f[5]);
                            L.TrackElement = f[6];
                            break;
                        }
                }
            }
        }

        /// <summary>An empty menu at full brightness with the timeout off.</summary>
        public SCREEN(ScreenType type, string name)
        {
            this.type = type;
            this.name = name;
            items = new List<MENUitem>();
            Brightness = maximumBrightness;
        }

        public string name { get; set; }
        public ScreenType type { get; set; }
        public List<MENUitem> items { get; }
        /// <summary>The first item shows the board's alarms.</summary>
        public bool AlarmEnabled { get; set; }
        public int Brightness { get; set; }
        /// <summary>Seconds without a touch after which the board returns to the first item.</summary>
        public byte Timeout { get; set; }
        public bool timeoutOFF
        {
            get { return Timeout == 0; }
        }

        public string TextWithMeta()
        {
            var sb = new StringBuilder();
            Line(sb, keyName, name);
            Line(sb, keyType, Syntax.Number((int)type));
            Line(sb, keyAlarm, AlarmEnabled ? "1" : "0");
            Line(sb, keyBrightness, Syntax.Number(Brightness));
            Line(sb, keyTimeout, Syntax.Number(Timeout));
            foreach (MENUitem M in items)
            {
                Line(sb, keyItem, Syntax.Number(M.level) + " " + Syntax.Number((int)M.Type) + " " + (M.TimeoutEnabled ? "1" : "0")
                    + " " + (M.HideComa ? "1" : "0") + " " + Syntax.Number(M.maskEnableBits)
                    + " " + Syntax.Number(M.maskArray) + " " + M.brief);
                for (int i = 0; i < M.lamps.Count; i++)
                {
                    MenuLampUnit L = M.lamps[i];
                    if (L.IsDefault) continue;
                    Line(sb, keyLamp, Syntax.Number(i) + " " + Syntax.Number(L.B0.ColorIndex) + " " + Syntax.Number(L.B0.Blink)
                        + " " + Syntax.Number(L.B1.ColorIndex) + " " + Syntax.Number(L.B1.Blink) + " " + Syntax.Number(L.Sound)
                        + " " + L.TrackElement);
                }
            }
            return sb.ToString();
        }

        public static int minimumBrightness { get; } = 0;
        public static int maximumBrightness { get; } = 7;
        /// <summary>The digits (and lamps) of each screen type that has a screen.</summary>
        public static Dictionary<ScreenType, int> dcount { get; } = new Dictionary<ScreenType, int>
        {
            { ScreenType.single, 6 },
            { ScreenType.PSU, 8 },
        };

        /// <summary>The digit count of the type, 0 for none.</summary>
        public static int DigitsCount(ScreenType t)
        {
            int n;
            if (dcount.TryGetValue(t, out n)) return n;
            return 0;
        }

        private static void Line(StringBuilder sb, string key, string value)
        {
            sb.Append(key).Append(": ").Append(value).Append('\n');
        }

        private static long Long(string s)
        {
            long n;
            long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n);
            return n;
        }
    }
}
