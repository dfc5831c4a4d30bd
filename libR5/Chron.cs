using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// One entry of the edit history: what was done, to which board, when, the whole project as
    /// it was after it, and the grid selections and filter states of that moment.
    /// </summary>
    public class Chron
    {
        private readonly MessageType type;
        private readonly List<string> parameters;

        public Chron(MessageType m, ProjectFull project, int device, string parameter)
            : this(m, project, device, new List<string> { parameter })
        {
        }
        public Chron(MessageType m, ProjectFull project, int device, List<string> parameters)
        {
            type = m;
            this.parameters = parameters;
            projectPack = project;
            this.device = device;
            time = DateTime.Now;
            windowStates = new List<DGVstate>();
            foreach (DataGridView dgv in windows) windowStates.Add(new DGVstate(dgv));
            filterStates = new FilterState[filters.Count];
        }
        /// <summary>
        /// Text colour of the entry: loads blue, removals maroon, other edits black.
        /// </summary>
        public Color Color
        {
            get
            {
                switch (type)
                {
                    case MessageType.Project:
                    case MessageType.FileLoaded:
                        return Color.Blue;
                    case MessageType.RemoveEpisodes:
                    case MessageType.delmember:
                    case MessageType.PORT_IS_RELEASED:
                        return Color.Maroon;
                    default:
                        return Color.Black;
                }
            }
        }
        public int device { get; set; }
        /// <summary>
        /// What was done, in the current language, followed by the parameters of the edit.
        /// </summary>
        public string Message
        {
            get
            {
                string text;
                if (!modifiers.TryGetValue(type, out text)) text = type.ToString();
                string details = string.Join(", ", parameters);
                if (details != "") text += ": " + details;
                return text;
            }
        }
        public ProjectFull projectPack { get; set; }
        public DateTime time { get; set; }
        /// <summary>
        /// The state of each of the filters, in the order of Chron.filters.
        /// </summary>
        public FilterState[] filterStates { get; set; }
        /// <summary>
        /// The selection of each of the grids, in the order of Chron.windows.
        /// </summary>
        public List<Chron.DGVstate> windowStates { get; set; }

        /// <summary>
        /// Reads filter states from the config text: the FilterState names, comma separated, in
        /// the order of Chron.filters. Missing or unknown entries leave their state as it is.
        /// </summary>
        public void ExtractFiltersFromFileText(string text)
        {
            string[] parts = text.Split(',');
            for (int i = 0; i < parts.Length && i < filterStates.Length; i++)
            {
                FilterState state;
                if (Enum.TryParse(parts[i].Trim(), out state)) filterStates[i] = state;
            }
        }

        /// <summary>
        /// The filter buttons whose states every entry keeps; the form fills the list.
        /// </summary>
        public static List<ToolStripButton_Filter> filters { get; set; } = new List<ToolStripButton_Filter>();
        /// <summary>
        /// The grids whose selections every entry keeps; the form fills the list.
        /// </summary>
        public static List<DataGridView> windows { get; set; } = new List<DataGridView>();

        private static Dictionary<MessageType, string> modifiers = new Dictionary<MessageType, string>();

        /// <summary>
        /// Builds the texts of the kinds of edit in the current language; run again on a
        /// language change.
        /// </summary>
        public static void CreateModifiersMessages()
        {
            modifiers = new Dictionary<MessageType, string>
            {
                { MessageType.change, Lang.TranslateAndCheck("constant changed") },
                { MessageType.Project, Lang.TranslateAndCheck("project opened from file") },
                { MessageType.FileLoaded, Lang.TranslateAndCheck("project loaded") },
                { MessageType.Action_AddElement, Lang.TranslateAndCheck("episode inserted") },
                { MessageType.Action_MoveSelection, Lang.TranslateAndCheck("episodes moved") },
                { MessageType.AddEpisodes, Lang.TranslateAndCheck("episodes added") },
                { MessageType.addNewMember, Lang.TranslateAndCheck("element added") },
                { MessageType.ADJUST_PARAMETER, Lang.TranslateAndCheck("port adjusted") },
                { MessageType.changeStatus, Lang.TranslateAndCheck("comment status changed") },
                { MessageType.delmember, Lang.TranslateAndCheck("elements deleted") },
                { MessageType.episodeChange, Lang.TranslateAndCheck("episode changed") },
                { MessageType.PASS_SET_MARKERS, Lang.TranslateAndCheck("pass markers set") },
                { MessageType.PORT_IS_RELEASED, Lang.TranslateAndCheck("port changed") },
                { MessageType.portparameter, Lang.TranslateAndCheck("element settings changed") },
                { MessageType.RemoveEpisodes, Lang.TranslateAndCheck("episodes removed") },
                { MessageType.rename, Lang.TranslateAndCheck("renamed") },
                { MessageType.Replacings, Lang.TranslateAndCheck("references replaced") },
                { MessageType.SavedScreen, Lang.TranslateAndCheck("screen saved") },
            };
        }

        /// <summary>
        /// The selected rows of one grid. Text and Parse carry them through the config file as
        /// row indexes separated by commas.
        /// </summary>
        public class DGVstate
        {
            private readonly DataGridView dgv;
            private List<int> rows = new List<int>();

            public DGVstate(DataGridView dgv)
            {
                this.dgv = dgv;
            }
            public string Text => string.Join(",", rows);
            public void Parse(string text)
            {
                rows = new List<int>();
                foreach (string part in text.Split(','))
                {
                    int row;
                    if (int.TryParse(part, out row)) rows.Add(row);
                }
            }
            public void StoreSelections()
            {
                rows = new List<int>();
                foreach (DataGridViewRow row in dgv.SelectedRows) rows.Add(row.Index);
                rows.Sort();
            }
            /// <summary>
            /// Selects the stored rows again; rows the grid no longer has are skipped.
            /// </summary>
            public void ExtractSelections()
            {
                dgv.ClearSelection();
                foreach (int row in rows)
                    if (row >= 0 && row < dgv.Rows.Count) dgv.Rows[row].Selected = true;
            }
        }
    }
}
