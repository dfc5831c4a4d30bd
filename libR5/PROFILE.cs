using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace libR5
{
    /// <summary>
    /// A board's hardware profile: its ports with the kinds each can take, its embedded screen,
    /// flash and RAM sizes, and the firmware it was made for. A profile file in Work.FolderHardware
    /// holds the same text a board sends back as its hardware descriptor, one "key: value" a line:
    ///   name: R5-16
    ///   firmware: 1.0
    ///   date: 2024-03-01
    ///   screen: single          (a ScreenType name, "none" for no embedded screen)
    ///   flash: 32768            (bytes)
    ///   ram: 2048               (bytes)
    ///   port: Q1 OUT_digit      (one line a port: its mark, then the KIND names it can take)
    /// The ports keep the order of the text.
    /// </summary>
    public class PROFILE
    {
        private const string keyName = "name";
        private const string keyFirmware = "firmware";
        private const string keyDate = "date";
        private const string keyScreen = "screen";
        private const string keyFlash = "flash";
        private const string keyRam = "ram";
        private const string keyPort = "port";
        private const string dateFormat = "yyyy-MM-dd";
        private static readonly DateTime dayZero = new DateTime(2000, 1, 1);

        /// <summary>
        /// The profile of the file name + PROJECT.fileExtention_profile in the hardware folder;
        /// "" gives an empty profile (a board without one). A missing or unreadable file also
        /// gives an empty profile, with SuccessfullyCreatedFromFile false.
        /// </summary>
        public PROFILE(string name)
        {
            PortTemplates = new Dictionary<string, PORTtemplate>();
            extractedName = "";
            VersionText = "";
            if (name == "") return;   // no profile
            string path = Work.FolderHardware + name + PROJECT.fileExtention_profile;
            if (!File.Exists(path)) return;
            SuccessfullyCreatedFromFile = ReadHardwareDescriptor(File.ReadAllText(path, Encoding.Default));
        }
        /// <summary>
        /// The ports by mark, in the order of the descriptor.
        /// </summary>
        public Dictionary<string, PORTtemplate> PortTemplates { get; set; }
        public ScreenType EmbeddedScreen { get; set; }
        /// <summary>
        /// Flash size for the program, in bytes.
        /// </summary>
        public int Flash { get; set; }
        /// <summary>
        /// RAM size for the element values, in bytes.
        /// </summary>
        public int RAM { get; set; }
        /// <summary>
        /// The firmware date, in days since 1 January 2000.
        /// </summary>
        public double creationDays { get; set; }
        /// <summary>
        /// Set by the bus when a board's descriptor was read into this profile.
        /// </summary>
        public bool SuccessfullyCreatedFromCode { get; set; }
        public bool SuccessfullyCreatedFromFile { get; set; }
        public string VersionText { get; set; }
        /// <summary>
        /// The profile name the descriptor gives.
        /// </summary>
        public string extractedName { get; set; }

        /// <summary>
        /// The descriptor text of this profile (see the class comment): what its file holds and
        /// what its board sends.
        /// </summary>
        public string MakeTextForHardwareDescriptor()
        {
            var sb = new StringBuilder();
            Line(sb, keyName, extractedName);
            Line(sb, keyFirmware, VersionText);
            Line(sb, keyDate, dayZero.AddDays(creationDays).ToString(dateFormat, CultureInfo.InvariantCulture));
            Line(sb, keyScreen, EmbeddedScreen == ScreenType.none ? "none" : EmbeddedScreen.ToString());
            Line(sb, keyFlash, Flash.ToString(CultureInfo.InvariantCulture));
            Line(sb, keyRam, RAM.ToString(CultureInfo.InvariantCulture));
            foreach (var pair in PortTemplates)
            {
                var kinds = new List<string> { pair.Key };
                foreach (KIND k in pair.Value.CanBe) kinds.Add(k.ToString());
                Line(sb, keyPort, string.Join(" ", kinds));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads a descriptor text (see the class comment) into this profile: from a profile file,
        /// or from a board on the bus. Every line must be "key: value" with a known key and a
        /// valid value, and the name must be given; otherwise nothing is changed and the result is
        /// false. Ports are free after reading.
        /// </summary>
        public bool ReadHardwareDescriptor(string text)
        {
            string name = "", version = "";
            double days = 0;
            ScreenType screen = ScreenType.none;
            int flash = 0, ram = 0;
            var ports = new Dictionary<string, PORTtemplate>();
            foreach (string raw in text.Split('\n'))
            {
                // not Syntax.SplitKeyValue: a board's descriptor may pad its lines, and every line must be a known key
                string line = raw.Trim();
                if (line == "") continue;
                int colon = line.IndexOf(':');
                if (colon == -1) return false;
                string key = line.Substring(0, colon).Trim();
                string value = line.Substring(colon + 1).Trim();
                switch (key)
                {
                    case keyName:
                        name = value;
                        break;
                    case keyFirmware:
                        version = value;
                        break;
                    case keyDate:
                        DateTime date;
                        if (!DateTime.TryParseExact(value, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return false;
                        days = (date - dayZero).TotalDays;
                        break;
                    case keyScreen:
                        if (Array.IndexOf(Enum.GetNames(typeof(ScreenType)), value) == -1) return false;
                        screen = (ScreenType)Enum.Parse(typeof(ScreenType), value);
                        break;
                    case keyFlash:
                        if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out flash)) return false;
                        break;
                    case keyRam:
                        if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out ram)) return false;
                        break;
                    case keyPort:
                        PORTtemplate port = new PORTtemplate();
                        string[] words = value.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        // a mark and at least one kind; a mark names one port only
                        if (words.Length < 2 || ports.ContainsKey(words[0])) return false;
                        for (int i = 1; i < words.Length; i++)
                        {
                            // only port kinds, not variable or constant
                            if (Array.IndexOf(Enum.GetNames(typeof(KIND)), words[i]) == -1) return false;
                            KIND kind = (KIND)Enum.Parse(typeof(KIND), words[i]);
                            if (kind < 0) return false;
                            if (!port.CanBe.Contains(kind)) port.CanBe.Add(kind);
                        }
                        ports.Add(words[0], port);
                        break;
                    default:
                        return false;
                }
            }
            if (name == "") return false;
            extractedName = name;
            VersionText = version;
            creationDays = days;
            EmbeddedScreen = screen;
            Flash = flash;
            RAM = ram;
            PortTemplates = ports;
            return true;
        }

        private static void Line(StringBuilder sb, string key, string value)
        {
            sb.Append(key).Append(": ").Append(value).Append("\r\n");
        }
    }
}
