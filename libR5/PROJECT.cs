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
                    AppendRecord(sb, recordDevice, Line("number", Syntax.Number(i)) + Line("profile", d.ProfileName)
                        + Line("screen", d.screenName) + Line("LAN", d.connectedToLAN ? "1" : "0")
                        + scenarioLine + "\n" + scenario);
                }
                foreach (var pair in Elements) AppendRecord(sb, recordElement, ElementText(pair.Key, pair.Value));
                foreach (SCREEN screen in screens) AppendRecord(sb, textDelimiter_screen, screen.TextWithMeta());
                foreach (TabletSchema tablet in tablets) AppendRecord(sb, textDelimiter_tablet, tablet.Text);
                return sb.ToString();
            }
        }
        /// <summary>
        /// Why MakeCode could not compile every board, one board a line; "" when it could.
        /// </summary>
        public string CompileError { get; set; } = "";
        public ProjectConfig config { get; set; } = new ProjectConfig();
        public List<TabletSchema> tablets { get; set; } = new List<TabletSchema>();
        public List<SCREEN> screens { get; set; } = new List<SCREEN>();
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
        /// <summary>
        /// Compiles every board: checks the formulas and builds the RAM lists
        /// (MarkEpisodesErrors_createRAMlists), compiles each scenario into its Steps and its
        /// board's flash image, and puts each board's debugger at the start, stopped. A board
        /// whose scenario has an error, or whose program or RAM does not fit its profile, gets
        /// SCENARIO.compileError (an error in the formulas also leaves it without steps and
        /// flash). A board without episodes gets no flash. False, with CompileError, when a
        /// board has an error.
        /// </summary>
        public bool MakeCode()
        {
            MarkEpisodesErrors_createRAMlists();
            string text = Text;
            DateTime made = DateTime.Now;
            var errors = new List<string>();
            for (int i = 0; i < Devices.Length; i++)
            {
                DEVICE d = Devices[i];
                SCENARIO sc = d.Scenario;
                sc.compileError = sc.Compile(d.wStack.P.Length);
                d.PlayScenario = false;
                d.ResetDebugger();
                d.flash = new List<byte>();
                if (sc.compileError == "" && sc.Episodes.Count > 0)
                {
                    d.flash = FlashImage(i, text, made);
                    int flash = d.Profile.Flash, ram = d.Profile.RAM;
                    if (flash > 0 && d.flash.Count > flash)
                        sc.compileError = Lang.TranslateAndCheck("the program does not fit the flash") + ": " + d.flash.Count + " / " + flash;
                    else if (ram > 0 && ramCellSize * d.RAM.Count > ram)
                        sc.compileError = Lang.TranslateAndCheck("the values do not fit the RAM") + ": " + ramCellSize * d.RAM.Count + " / " + ram;
                }
                if (sc.compileError != "") errors.Add(Lang.TranslateAndCheck("board") + " " + i + ": " + sc.compileError);
            }
            CompileError = string.Join("\n", errors);
            return errors.Count == 0;
        }

        #region flash image
        // A board's flash image, as MakeCode builds it, CONNECTION writes it to the board and
        // reads it back, and OP.GetBytePileByLetter and OP.ExtractProjectNameAndDate read it:
        //     byte 0     0 = a program is there (0xFF = cleared board)
        //     bytes 1-4  the image's length in bytes, header included (little-endian)
        //     byte 5     1 = protected from reading (ProjectConfig.ReadProtection)
        //     byte 6     0
        //     byte 7     the board's number
        //     then piles: a letter, the pile's length (4 bytes, little-endian), its bytes; a
        //     letter 0 ends them:
        //     'P' the program: each step of SCENARIO.Steps as its ASM.Mnemonic (1 byte) and its
        //         operand (4 bytes, little-endian): the element's RAM index for LOAD, PAST and
        //         SET, else ASM.operand (number in tenths, clock word, target step)
        //     'M' the RAM: each cell in index order: its KIND (1 byte), the board the value comes
        //         from over the local network and its index there (1 + 2 bytes, 0xFF and 0xFFFF
        //         for a value of this board), the start value (4 bytes: a constant's K_value,
        //         else 0), the port mark (1 byte length, then its characters)
        //     'N' the project name, 'C' the project text (both Encoding.Default)
        //     'D' the date the image was made, "yyyy-MM-dd HH:mm:ss"
        internal const int flashHeader = 8;
        internal const string flashDateFormat = "yyyy-MM-dd HH:mm:ss";
        // bytes a RAM value takes on the board
        private const int ramCellSize = 4;

        private List<byte> FlashImage(int board, string text, DateTime made)
        {
            DEVICE d = Devices[board];
            var image = new List<byte>(new byte[flashHeader]);
            image[5] = (byte)(config.ReadProtection ? 1 : 0);
            image[7] = (byte)board;

            var program = new List<byte>();
            foreach (ASM a in d.Scenario.Steps)
            {
                program.Add((byte)a.mnemo);
                bool element = a.mnemo == ASM.Mnemonic.LOAD || a.mnemo == ASM.Mnemonic.PAST || a.mnemo == ASM.Mnemonic.SET;
                program.AddRange(BitConverter.GetBytes(element ? d.RAM[a.element].index : a.operand));
            }
            AddPile(image, 'P', program);

            var memory = new List<byte>();
            var cells = new List<KeyValuePair<string, BufferPair>>(d.RAM);
            cells.Sort((x, y) => x.Value.index.CompareTo(y.Value.index));
            foreach (var cell in cells)
            {
                ELEMENT E = Elements[cell.Key];
                bool remote = E.Device >= 0 && E.Device != board;
                memory.Add((byte)(sbyte)E.Type);
                memory.Add((byte)(remote ? E.Device : 0xFF));
                memory.AddRange(BitConverter.GetBytes((ushort)(remote ? Devices[E.Device].RAM[cell.Key].index : 0xFFFF)));
                memory.AddRange(BitConverter.GetBytes(E.Type == KIND.constant ? E.K_value : 0));
                byte[] mark = Encoding.Default.GetBytes(E.portmark);
                memory.Add((byte)mark.Length);
                memory.AddRange(mark);
            }
            AddPile(image, 'M', memory);

            AddPile(image, 'N', Encoding.Default.GetBytes(Name));
            AddPile(image, 'D', Encoding.Default.GetBytes(made.ToString(flashDateFormat, CultureInfo.InvariantCulture)));
            AddPile(image, 'C', Encoding.Default.GetBytes(text));
            image.Add(0);
            byte[] length = BitConverter.GetBytes(image.Count);
            for (int k = 0; k < 4; k++) image[1 + k] = length[k];
            return image;
        }

        private static void AddPile(List<byte> image, char letter, IList<byte> bytes)
        {
            image.Add((byte)letter);
            image.AddRange(BitConverter.GetBytes(bytes.Count));
            image.AddRange(bytes);
        }
        #endregion

        /// <summary>
        /// Checks the formulas of every board (EPISODE.Error, ErrorText, passError, levels and
        /// jump targets, SCENARIO.syntaxError), marks each element's error and isUsedInFormulas,
        /// and builds each board's RAM: first the elements on that board, then the elements its
        /// formulas name that are on another board or on none, each in the order of the
        /// elements; values already there are kept.
        /// </summary>
        public void MarkEpisodesErrors_createRAMlists()
        {
            foreach (var pair in Elements)
            {
                pair.Value.isUsedInFormulas = false;
                pair.Value.error = ElementError(pair.Key, pair.Value);
            }
            for (int i = 0; i < Devices.Length; i++)
            {
                DEVICE d = Devices[i];
                var named = new HashSet<string>();
                foreach (EPISODE ep in d.Scenario.Episodes)
                {
                    ep.Check(i);
                    foreach (Prim p in ep.primitives)
                        if (p.HasRealElement)
                        {
                            named.Add(p.nominal);
                            Elements[p.nominal].isUsedInFormulas = true;
                        }
                }
                d.Scenario.ReorderPassLevels();
                var ram = new Dictionary<string, BufferPair>();
                foreach (var pair in Elements)
                    if (pair.Value.Device == i) AddToRAM(d, ram, pair.Key);
                foreach (var pair in Elements)
                    if (pair.Value.Device != i && named.Contains(pair.Key)) AddToRAM(d, ram, pair.Key);
                d.RAM = ram;
            }
        }

        private static void AddToRAM(DEVICE d, Dictionary<string, BufferPair> ram, string brief)
        {
            BufferPair values;
            if (!d.RAM.TryGetValue(brief, out values)) values = new BufferPair();
            values.index = ram.Count;
            ram.Add(brief, values);
        }

        /// <summary>
        /// What keeps the element from being used in formulas, "" when nothing: its comment, its
        /// second name there, must be no reserved word and no other element's name; a port needs
        /// a board and a port.
        /// </summary>
        private static string ElementError(string brief, ELEMENT E)
        {
            string c = E.comment;
            if (c != "" && c != brief)
            {
                if (c == ASM.Mnemonic.INIT.ToString() || Enum.IsDefined(typeof(ASM.TimeAsm), c))
                    return Lang.TranslateAndCheck("the comment is a reserved word") + ": " + c;
                foreach (var pair in Elements)
                    if (pair.Key != brief && (pair.Key == c || pair.Value.comment == c))
                        return Lang.TranslateAndCheck("the comment names another element too") + ": " + pair.Key;
            }
            if (E.IsPort && E.Device < 0) return Lang.TranslateAndCheck("the port is on no board");
            if (E.IsPort && E.portmark == "") return Lang.TranslateAndCheck("no port is assigned");
            return "";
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
                string name = ELEMENT.briefPrefix[k] + Syntax.Number(n);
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

        private static string ElementText(string brief, ELEMENT E)
        {
            return Line("brief", brief)
                + Line("kind", E.TypeText)
                + Line("device", Syntax.Number(E.Device))
                + Line("comment", E.comment)
                + Line("unit", E.UnitSign)
                + Line("port", E.portmark)
                + Line("portSetting", E.portParameter.P64.ToString(CultureInfo.InvariantCulture))
                + Line("average", Syntax.Number(E.portParameter.Average))
                + Line("sensor", E.sensorName)
                + Line("Kmax", Syntax.Number(E.K_max))
                + Line("Kmin", Syntax.Number(E.K_min))
                + Line("Kstep", Syntax.Number(E.K_step))
                + Line("Kvalue", Syntax.Number(E.K_value))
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
                string key, value;
                if (Syntax.SplitKeyValue(line, out key, out value)) values[key] = value;
            }
            return values;
        }

        private static string Value(Dictionary<string, string> values, string key)
        {
            string value;
            if (values.TryGetValue(key, out value)) return value;
            return "";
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
            int number = Syntax.Int(Value(values, "number"), -1);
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
            E.Device = Syntax.Int(Value(values, "device"), -1);
            E.comment = Value(values, "comment");
            E.UnitSign = Value(values, "unit");
            E.portmark = Value(values, "port");
            ulong setting;
            if (ulong.TryParse(Value(values, "portSetting"), NumberStyles.Integer, CultureInfo.InvariantCulture, out setting))
                E.portParameter.P64 = setting;
            E.portParameter.Average = Syntax.Int(Value(values, "average"));
            E.sensorName = Value(values, "sensor");
            E.K_max = Syntax.Int(Value(values, "Kmax"), E.K_max);
            E.K_min = Syntax.Int(Value(values, "Kmin"), E.K_min);
            E.K_step = Syntax.Int(Value(values, "Kstep"), E.K_step);
            E.K_value = Syntax.Int(Value(values, "Kvalue"), E.K_value);
            E.savedValue = Value(values, "saved");
            Elements[brief] = E;
        }
    }
}
