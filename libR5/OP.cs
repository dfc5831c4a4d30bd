using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public static class OP
    {
        public static void CenterSelectedPositionInDGV(DataGridView dgv) { throw new NotImplementedException(); }
        public static bool ExtractProjectNameAndDate(byte[] flash, ref string name, ref DateTime time) { throw new NotImplementedException(); }
        public static Control FindControlAtPoint(Control container, Point pt) { throw new NotImplementedException(); }
        public static byte[] GetBytePileByLetter(char letter, byte[] flash, ref bool extracted) { throw new NotImplementedException(); }
        public static List<string> getFileslist(string folder, string extention = null) { throw new NotImplementedException(); }
        public static string getParameterFromGeneralConfigFile(string header) { throw new NotImplementedException(); }
        public static string[] getParametersListFromGeneralConfigFile(string header) { throw new NotImplementedException(); }
        public static string[] getParametersListFromGeneralConfigFile_multiProject(string project, string header) { throw new NotImplementedException(); }
        public static List<string> getProjectsNamesList() { throw new NotImplementedException(); }
        public static List<string> getProjectsPathList() { throw new NotImplementedException(); }
        public static string newNameSelect(IEnumerable<string> existing, string name) { throw new NotImplementedException(); }
        public static string newNameSelectDigit(IEnumerable<string> existing, string name) { throw new NotImplementedException(); }
        public static void SetControlDoubleBuffered(Control c) { throw new NotImplementedException(); }
        public static void ShowContextMenuUnderDGVcell(ContextMenuStrip cm, DataGridView dgv, int column, int row) { throw new NotImplementedException(); }
        public static void ShowContextMenuUnderDGVcell(ContextMenuStrip cm, DataGridView dgv, string column, int row) { throw new NotImplementedException(); }
        public static void writeParameterToGeneralConfigFile(string value, string header) { throw new NotImplementedException(); }
        public static void writeParametersListToGeneralConfigFile(string[] values, string header) { throw new NotImplementedException(); }
        public static void writeParameterToGeneralConfigFile_multiProject(string project, string value, string header) { throw new NotImplementedException(); }
    }
}
