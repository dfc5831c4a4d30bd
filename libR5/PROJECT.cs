using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using USBconsole;

namespace libR5
{
    /// <summary>
    /// The open project. The boards and the elements are static (PROJECT.Devices,
    /// PROJECT.Elements): building a project replaces them.
    ///
    /// The project text is a list of records. A record opens with a line
    /// textDelimiter_begin + key + textDelimiter_end, e.g. "&lt;#element#&gt;", and closes with a
    /// line holding only textDelimiter_end. A body line that starts with '#' is written with one
    /// more '#', so no body line reads as the closing line. The records, in this order:
    ///   config   "readProtection: 0|1"
    ///   device   "number: N", "profile: ...", "screen: ...", "LAN: 0|1", then a line
    ///            "scenario:" followed by the scenario text, one episode a line; only boards
    ///            with something set are written
    ///   element  "brief", "kind" (KIND name), "device", "comment", "unit", "port",
    ///            "portSetting" (PortParameter.P64), "average", "sensor", "Kmax", "Kmin",
    ///            "Kstep", "Kvalue", "saved"; one "key: value" a line
    ///   screen   SCREEN.TextWithMeta()
    ///   tablet   TabletSchema.Text
    /// The project name is not in the text: it is the file name.
    /// </summary>
    public class PROJECT
    {
        private const string recordConfig = "config";
        private const string recordDevice = "device";
        private const string recordElement = "element";
        // the line of a device record after which its scenario text follows
        private const string scenarioLine = "scenario:";
        private const char escapeChar = '#';

        /// <summary>
        /// Builds the project from its text; "" gives an empty project. The boards and the
        /// elements are made anew.
        /// </summary>
        public PROJECT(string text)
        {
            Devices = CreateDevices();
            Elements = new Dictionary<string, ELEMENT>();
            foreach (string[] record in SplitProjectText(text))
            {
                string key = record[0];
                string body = record[1];
                if (key == recordConfig) ReadConfig(body);
                else if (key == recordDevice) ReadDevice(body);
                else if (key == recordElement) ReadElement(body);
                else if (key == textDelimiter_screen) screens.Add(new SCREEN(body));
                else if (key == textDelimiter_tablet) tablets.Add(new TabletSchema(body));
            }
            // The port templates of the boards' profiles learn which element holds which port.
            foreach (ELEMENT E in Elements.Values)
                if (E.IsPort && E.portmark != "")
                {
                    SetElementsReferencesInProfilePortTemplates();
                    break;
                }
        }
        public string Name { get; set; } = "";
        /// <summary>
        /// The whole project as text (see the class comment). The same project always gives the
        /// same text.
        /// </summary>
        public string Text
        {
            get
            {
                var sb = new StringBuilder();
                AppendRecord(sb, recordConfig, Line("readProtection", config.ReadProtection ? "1" : "0"));
                for (int i = 0; i < Devices.Length; i++)
                {
                    DEVICE d = Devices[i];
                    string scenario = d.Scenario.Text;
                    if (d.ProfileName == "" && d.screenName == "" && !d.connectedToLAN && scenario == "") continue;
                    AppendRecord(sb, recordDevice, Line("number", Number(i)) + Line("profile", d.ProfileName)
                        + Line("screen", d.screenName) + Line("LAN", d.connectedToLAN ? "1" : "0")
                        + scenarioLine + "\n" + scenario);
                }
                foreach (var pair in Elements) AppendRecord(sb, recordElement, ElementText(pair.Key, pair.Value));
                foreach (SCREEN screen in screens) AppendRecord(sb, textDelimiter_screen, screen.TextWithMeta());
                foreach (TabletSchema tablet in tablets) AppendRecord(sb, textDelimiter_tablet, tablet.Text);
                return sb.ToString();
            }
        }
        public string CompileError { get; set; }
        public ProjectConfig config { get; set; } = new ProjectConfig();
        public List<TabletSchema> tablets { get; set; } = new List<TabletSchema>();
        public List<SCREEN> screens { get; set; } = new List<SCREEN>();
        public DateTime TimeFromFlash;
        /// <summary>
        /// A working copy of the project's screen of that name, so edits reach the project only
        /// when the screen is saved; an empty screen of that name (ScreenType.none) when there is
        /// none.
        /// </summary>
        public SCREEN GetScreenByName(string name)
        {
            bool existed;
            SCREEN s = GetScreenByName(name, out existed);
            if (existed) return new SCREEN(s.TextWithMeta());
            return s;
        }
        /// <summary>
        /// The project's own screen of that name (the first one), or a new empty one with
        /// existed false.
        /// </summary>
        public SCREEN GetScreenByName(string name, out bool existed)
        {
            existed = true;
            foreach (SCREEN s in screens)
                if (s.name == name) return s;
            existed = false;
            return new SCREEN(ScreenType.none, name);
        }
        /// <summary>The names of the project's screens, in their order.</summary>
        public List<string> GetScreensNamesList()
        {
            var names = new List<string>();
            foreach (SCREEN s in screens) names.Add(s.name);
            return names;
        }
        /// <summary>
        /// The first tablet design with the name, or a new empty design (Name "") that is not in
        /// the project when none has it.
        /// </summary>
        public TabletSchema GetTabletSchemaByName(string name)
        {
            foreach (TabletSchema tablet in tablets)
                if (tablet.Name == name) return tablet;
            return new TabletSchema("");
        }
        public bool MakeCode() { throw new NotImplementedException(); }

        /// <summary>
        /// Builds each board's RAM from the elements on that board, in the order of the elements,
        /// keeping the values already there, and sets each scenario's syntaxError from the marks
        /// of its episodes. Marking the episodes and the elements (Error, passError, error,
        /// isUsedInFormulas) and adding what a board's formulas read from other boards need the
        /// formula parser; until it exists the episodes keep the marks they have.
        /// </summary>
        public void MarkEpisodesErrors_createRAMlists()
        {
            for (int i = 0; i < Devices.Length; i++)
            {
                DEVICE d = Devices[i];
                var ram = new Dictionary<string, BufferPair>();
                foreach (var pair in Elements)
                {
                    if (pair.Value.Device != i) continue;
                    BufferPair values;
                    if (!d.RAM.TryGetValue(pair.Key, out values)) values = new BufferPair();
                    values.index = ram.Count;
                    ram.Add(pair.Key, values);
                }
                d.RAM = ram;
                bool error = false;
                foreach (EPISODE ep in d.Scenario.Episodes)
                    if (ep.Error && !ep.IsComment) error = true;
                d.Scenario.syntaxError = error;
            }
        }
        /// <summary>
        /// Rebuilds which element each port of each board's profile holds: every template is
        /// freed, then each port element names itself in the template of its board and port mark.
        /// So a port an element left loses it and the port it went to gains it.
        /// </summary>
        public void SetElementsReferencesInProfilePortTemplates()
        {
            foreach (DEVICE d in Devices)
                foreach (PORTtemplate t in d.Profile.PortTemplates.Values)
                    t.element = "";
            foreach (var pair in Elements)
            {
                ELEMENT E = pair.Value;
                if (!E.IsPort || E.Device < 0 || E.Device >= Devices.Length) continue;
                PORTtemplate t;
                if (Devices[E.Device].Profile.PortTemplates.TryGetValue(E.portmark, out t)) t.element = pair.Key;
            }
        }

        /// <summary>
        /// The boards 0..7.
        /// </summary>
        public static DEVICE[] Devices { get; set; } = CreateDevices();
        /// <summary>
        /// The elements by brief name.
        /// </summary>
        public static Dictionary<string, ELEMENT> Elements { get; set; } = new Dictionary<string, ELEMENT>();
        public static string fileExtention_project { get; } = ".r5p";
        /// <summary>
        /// Extensions of earlier project files, renamed to fileExtention_project at start. None
        /// are known.
        /// </summary>
        public static string[] fileExtention_project_old { get; } = new string[0];
        public static string fileExtention_profile { get; } = ".txt";
        /// <summary>
        /// One character put before the name of an autosaved project.
        /// </summary>
        public static string autoSaveSign { get; } = "~";
        public static string textDelimiter_begin { get; } = "<#";
        public static string textDelimiter_end { get; } = "#>";
        public static string textDelimiter_screen { get; } = "screen";
        public static string textDelimiter_tablet { get; } = "tablet";
        /// <summary>
        /// The mark shown in the pass column for each pass marker.
        /// </summary>
        public static Dictionary<PassType, PassAttribute> PassAttr { get; set; }

        /// <summary>
        /// Builds PassAttr in the current language; run again on a language change.
        /// </summary>
        public static void CreatePassAttributesDictionary()
        {
            PassAttr = new Dictionary<PassType, PassAttribute>
            {
                { PassType.NOT_SET, new PassAttribute { mark = "" } },
                { PassType.IF_binded, new PassAttribute { mark = Lang.TranslateAndCheck("IF") } },
                { PassType.ELSE_IF, new PassAttribute { mark = Lang.TranslateAndCheck("ELSEIF") } },
                { PassType.ELSE, new PassAttribute { mark = Lang.TranslateAndCheck("ELSE") } },
                { PassType.IF_end, new PassAttribute { mark = Lang.TranslateAndCheck("ENDIF") } },
            };
        }

        /// <summary>
        /// The project of a history entry, with the entry's name.
        /// </summary>
        public static PROJECT FromPack(ProjectFull pack)
        {
            var project = new PROJECT(pack.text);
            project.Name = pack.name;
            return project;
        }

        public static string GetElementNameText_briefORcomment(string brief)
        {
            return GetElementNameText_briefORcomment(brief, Common.namePresentationBrief);
        }
        /// <summary>
        /// The brief, or the element's comment when briefView is false and the comment is not
        /// empty. A name that is no element is returned as it is.
        /// </summary>
        public static string GetElementNameText_briefORcomment(string brief, bool briefView)
        {
            ELEMENT E;
            if (!briefView && Elements.TryGetValue(brief, out E) && E.comment != "") return E.comment;
            return brief;
        }

        /// <summary>
        /// A brief name for a new element of the kind (a KIND name): the kind's prefix and the
        /// lowest number that makes it no element's brief or comment. "" for an unknown kind.
        /// </summary>
        public static string SelectNewBriefName(string kind)
        {
            KIND k;
            if (!Enum.TryParse(kind, out k) || !ELEMENT.briefPrefix.ContainsKey(k)) return "";
            var taken = new HashSet<string>(Elements.Keys);
            foreach (ELEMENT E in Elements.Values) taken.Add(E.comment);
            for (int n = 1; ; n++)
            {
                string name = ELEMENT.briefPrefix[k] + Number(n);
                if (!taken.Contains(name)) return name;
            }
        }

        /// <summary>
        /// The records of a project text: [0] the key, [1] the body, each of its lines ended by a
        /// line break. Lines outside records and an unclosed last record are skipped.
        /// </summary>
        public static List<string[]> SplitProjectText(string text)
        {
            var records = new List<string[]>();
            string key = null;
            var body = new StringBuilder();
            foreach (string line in text.Split('\n'))
            {
                if (key == null)
                {
                    if (line.Length > textDelimiter_begin.Length + textDelimiter_end.Length
                        && line.StartsWith(textDelimiter_begin) && line.EndsWith(textDelimiter_end))
                    {
                        key = line.Substring(textDelimiter_begin.Length,
                            line.Length - textDelimiter_begin.Length - textDelimiter_end.Length);
                        body.Clear();
                    }
                }
                else if (line == textDelimiter_end)
                {
                    records.Add(new string[] { key, body.ToString() });
                    key = null;
                }
                else if (line.Length > 0 && line[0] == escapeChar) body.Append(line, 1, line.Length - 1).Append('\n');
                else body.Append(line).Append('\n');
            }
            return records;
        }

        private static DEVICE[] CreateDevices()
        {
            var devices = new DEVICE[Common.devicesQty];
            for (int i = 0; i < devices.Length; i++) devices[i] = new DEVICE { mynum = i };
            return devices;
        }

        /// <summary>
        /// Writes one record. A body that does not end with a line break gets one.
        /// </summary>
        private static void AppendRecord(StringBuilder sb, string key, string body)
        {
            sb.Append(textDelimiter_begin).Append(key).Append(textDelimiter_end).Append('\n');
            if (body != "")
            {
                if (!body.EndsWith("\n")) body += "\n";
                foreach (string line in body.Substring(0, body.Length - 1).Split('\n'))
                {
                    if (line.Length > 0 && line[0] == escapeChar) sb.Append(escapeChar);
                    sb.Append(line).Append('\n');
                }
            }
            sb.Append(textDelimiter_end).Append('\n');
        }

        private static string Line(string key, string value)
        {
            if (value == "") return key + ":\n";
            return key + ": " + value + "\n";
        }

        private static string Number(long n)
        {
            return n.ToString(CultureInfo.InvariantCulture);
        }

        private static string ElementText(string brief, ELEMENT E)
        {
            return Line("brief", brief)
                + Line("kind", E.TypeText)
                + Line("device", Number(E.Device))
                + Line("comment", E.comment)
                + Line("unit", E.UnitSign)
                + Line("port", E.portmark)
                + Line("portSetting", E.portParameter.P64.ToString(CultureInfo.InvariantCulture))
                + Line("average", Number(E.portParameter.Average))
                + Line("sensor", E.sensorName)
                + Line("Kmax", Number(E.K_max))
                + Line("Kmin", Number(E.K_min))
                + Line("Kstep", Number(E.K_step))
                + Line("Kvalue", Number(E.K_value))
                + Line("saved", E.savedValue);
        }

        /// <summary>
        /// The "key: value" lines of a body; one space after the colon belongs to the layout.
        /// </summary>
        private static Dictionary<string, string> ReadValues(IEnumerable<string> lines)
        {
            var values = new Dictionary<string, string>();
            foreach (string line in lines)
            {
                int colon = line.IndexOf(':');
                if (colon < 0) continue;
                string value = line.Substring(colon + 1);
                if (value.StartsWith(" ")) value = value.Substring(1);
                values[line.Substring(0, colon)] = value;
            }
            return values;
        }

        private static string Value(Dictionary<string, string> values, string key)
        {
            string value;
            if (values.TryGetValue(key, out value)) return value;
            return "";
        }

        private static int Int(Dictionary<string, string> values, string key, int missing)
        {
            int n;
            if (int.TryParse(Value(values, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n;
            return missing;
        }

        private void ReadConfig(string body)
        {
            var values = ReadValues(body.Split('\n'));
            config.ReadProtection = Value(values, "readProtection") == "1";
        }

        private static void ReadDevice(string body)
        {
            string[] lines = body.Split('\n');
            int i = 0;
            while (i < lines.Length && lines[i] != scenarioLine) i++;
            var values = ReadValues(new ArraySegment<string>(lines, 0, i));
            int number = Int(values, "number", -1);
            if (number < 0 || number >= Devices.Length) return;
            DEVICE d = Devices[number];
            d.ProfileName = Value(values, "profile");
            d.screenName = Value(values, "screen");
            d.connectedToLAN = Value(values, "LAN") == "1";
            // the lines after "scenario:", each still ended by its line break
            if (i < lines.Length) d.Scenario = new SCENARIO(string.Join("\n", lines, i + 1, lines.Length - i - 1));
        }

        private static void ReadElement(string body)
        {
            var values = ReadValues(body.Split('\n'));
            string brief = Value(values, "brief");
            if (brief == "") return;
            var E = new ELEMENT();
            KIND kind;
            if (Enum.TryParse(Value(values, "kind"), out kind)) E.Type = kind;
            E.Device = Int(values, "device", -1);
            E.comment = Value(values, "comment");
            E.UnitSign = Value(values, "unit");
            E.portmark = Value(values, "port");
            ulong setting;
            if (ulong.TryParse(Value(values, "portSetting"), NumberStyles.Integer, CultureInfo.InvariantCulture, out setting))
                E.portParameter.P64 = setting;
            E.portParameter.Average = Int(values, "average", 0);
            E.sensorName = Value(values, "sensor");
            E.K_max = Int(values, "Kmax", E.K_max);
            E.K_min = Int(values, "Kmin", E.K_min);
            E.K_step = Int(values, "Kstep", E.K_step);
            E.K_value = Int(values, "Kvalue", E.K_value);
            E.savedValue = Value(values, "saved");
            Elements[brief] = E;
        }
    }
}
