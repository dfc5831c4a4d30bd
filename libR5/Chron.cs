using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class Chron
    {
        public Chron(MessageType m, ProjectFull project, int device, string parameter) { throw new NotImplementedException(); }
        public Chron(MessageType m, ProjectFull project, int device, List<string> parameters) { throw new NotImplementedException(); }
        public Color Color { get; set; }
        public int device { get; set; }
        public string Message { get; set; }
        public ProjectFull projectPack { get; set; }
        public DateTime time { get; set; }
        public FilterState[] filterStates { get; set; }
        public List<Chron.DGVstate> windowStates { get; set; }
        public void ExtractFiltersFromFileText(string text) { throw new NotImplementedException(); }
        public static List<ToolStripButton_Filter> filters { get; set; }
        public static List<DataGridView> windows { get; set; }
        public static void CreateModifiersMessages() { throw new NotImplementedException(); }

        public class DGVstate
        {
            public DGVstate(DataGridView dgv) { throw new NotImplementedException(); }
            public string Text { get; set; }
            public void Parse(string text) { throw new NotImplementedException(); }
            public void StoreSelections() { throw new NotImplementedException(); }
            public void ExtractSelections() { throw new NotImplementedException(); }
        }
    }
}
