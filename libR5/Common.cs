using System.Globalization;

namespace libR5
{
    public static class Common
    {
        // The ON/OFF settings are kept in the general config file under these headers, as "ON"
        // or "OFF". The form only flips the properties, so each setter stores a changed value,
        // and LoadONOFFsettings reads them back at start.
        const string header_sound = "soundON:";
        const string header_tooltips = "tooltipsON:";
        const string header_filterPanel = "filterPanelON:";
        const string header_chronePanel = "chronePanelON:";

        static bool sound = true;
        static bool tooltips = true;
        static bool filterPanel = true;
        static bool chronePanel = true;

        public static bool soundON
        {
            get { return sound; }
            set
            {
                if (value == sound) return;
                sound = value;
                SaveONOFF(value, header_sound);
            }
        }
        public static bool tooltipsON
        {
            get { return tooltips; }
            set
            {
                if (value == tooltips) return;
                tooltips = value;
                SaveONOFF(value, header_tooltips);
            }
        }
        public static bool filterPanelON
        {
            get { return filterPanel; }
            set
            {
                if (value == filterPanel) return;
                filterPanel = value;
                SaveONOFF(value, header_filterPanel);
            }
        }
        public static bool chronePanelON
        {
            get { return chronePanel; }
            set
            {
                if (value == chronePanel) return;
                chronePanel = value;
                SaveONOFF(value, header_chronePanel);
            }
        }

        /// <summary>
        /// Element names in formulas are shown by brief (true) or by comment (false).
        /// </summary>
        public static bool namePresentationBrief { get; set; } = true;
        public static string progVersion { get; set; } = "";
        /// <summary>
        /// Boards on the bus, numbered 0..7.
        /// </summary>
        public static int devicesQty { get; } = 8;
        /// <summary>
        /// Numbers are written with a point as the decimal separator.
        /// </summary>
        public static CultureInfo culture { get; set; } = CultureInfo.InvariantCulture;
        /// <summary>
        /// Day names, Sunday first (DayOfWeek order).
        /// </summary>
        public static string[] days { get; set; } = { "sunday", "monday", "tuesday", "wednesday", "thursday", "friday", "saturday" };

        public static string configHeader_splitSize { get; set; } = "splitSize:";
        public static string configHeader_filtersState { get; set; } = "filtersState:";
        /// <summary>
        /// Header of the saved selection of window i of Chron.windows.
        /// </summary>
        public static string configHeader_windowsSelection(int i)
        {
            return "windowSelection" + i.ToString() + ":";
        }

        /// <summary>
        /// Reads the ON/OFF settings from the general config file; a missing or unknown value
        /// keeps the default (on).
        /// </summary>
        public static void LoadONOFFsettings()
        {
            sound = LoadONOFF(header_sound, sound);
            tooltips = LoadONOFF(header_tooltips, tooltips);
            filterPanel = LoadONOFF(header_filterPanel, filterPanel);
            chronePanel = LoadONOFF(header_chronePanel, chronePanel);
        }

        static bool LoadONOFF(string header, bool current)
        {
            string s = OP.getParameterFromGeneralConfigFile(header);
            if (s == "ON") return true;
            if (s == "OFF") return false;
            return current;
        }

        static void SaveONOFF(bool value, string header)
        {
            OP.writeParameterToGeneralConfigFile(value ? "ON" : "OFF", header);
        }

        /// <summary>
        /// A number as text with a point and no trailing zeros: 23.50 gives "23.5", 4.0 gives "4".
        /// </summary>
        public static string StringFromDecimal(decimal d)
        {
            return d.ToString("0.##########", culture);
        }
    }
}
