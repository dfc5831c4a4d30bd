using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace libR5
{
    public static class OP
    {
        #region general config file
        // The general config file is a UTF-8 text beside the program, one entry a line:
        //     <header> <value>
        // for example "language: english". A per-project entry prefixes the header with the
        // project name and a slash: "boiler/debugWatch: ...". In a value a backslash is written
        // "\\", a line break "\n" and a carriage return "\r", so each entry stays on one line.
        // A list is kept as one value whose items are separated by line breaks.

        const string generalConfigFileName = "config.txt";

        static string GeneralConfigPath => Path.Combine(Work.directory_place, generalConfigFileName);

        /// <summary>
        /// The value stored under the header, or "" when the header or the file is missing.
        /// </summary>
        public static string getParameterFromGeneralConfigFile(string header)
        {
            string path = GeneralConfigPath;
            if (!File.Exists(path)) return "";
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line == header) return "";
                if (line.StartsWith(header + " ", StringComparison.Ordinal))
                    return Syntax.Unescape(line.Substring(header.Length + 1));
            }
            return "";
        }

        /// <summary>
        /// Replaces the value under the header, or adds the header; creates the file if missing.
        /// </summary>
        public static void writeParameterToGeneralConfigFile(string value, string header)
        {
            string path = GeneralConfigPath;
            var lines = new List<string>();
            if (File.Exists(path)) lines.AddRange(File.ReadAllLines(path, Encoding.UTF8));
            string entry = header + " " + Syntax.Escape(value);
            bool written = false;
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i] == header || lines[i].StartsWith(header + " ", StringComparison.Ordinal))
                {
                    if (written)
                    {
                        lines.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        lines[i] = entry;
                        written = true;
                    }
                }
            }
            if (!written) lines.Add(entry);
            File.WriteAllLines(path, lines, new UTF8Encoding(false));
        }

        /// <summary>
        /// The items of the list under the header; an empty array when it is missing.
        /// </summary>
        public static string[] getParametersListFromGeneralConfigFile(string header)
        {
            return SplitList(getParameterFromGeneralConfigFile(header));
        }

        public static void writeParametersListToGeneralConfigFile(string[] values, string header)
        {
            writeParameterToGeneralConfigFile(string.Join("\n", values), header);
        }

        /// <summary>
        /// The list stored for one project: a value written by writeParameterToGeneralConfigFile_multiProject
        /// read back line by line.
        /// </summary>
        public static string[] getParametersListFromGeneralConfigFile_multiProject(string project, string header)
        {
            return SplitList(getParameterFromGeneralConfigFile(ProjectHeader(project, header)));
        }

        public static void writeParameterToGeneralConfigFile_multiProject(string project, string value, string header)
        {
            writeParameterToGeneralConfigFile(value, ProjectHeader(project, header));
        }

        static string ProjectHeader(string project, string header)
        {
            return project + "/" + header;
        }

        static string[] SplitList(string value)
        {
            return value.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }
        #endregion

        #region files and names
        /// <summary>
        /// Names of the files in the folder, without folder and extension, sorted. With an
        /// extension only the files ending with it are listed; without one, every file.
        /// </summary>
        public static List<string> getFileslist(string folder, string extention = null)
        {
            var names = new List<string>();
            foreach (string path in Directory.GetFiles(folder))
            {
                string file = Path.GetFileName(path);
                if (extention == null)
                    names.Add(Path.GetFileNameWithoutExtension(file));
                else if (file.EndsWith(extention, StringComparison.Ordinal))
                    names.Add(file.Substring(0, file.Length - extention.Length));
            }
            names.Sort(StringComparer.OrdinalIgnoreCase);
            return names;
        }

        /// <summary>
        /// Project names: the project files in the projects folder, without extension.
        /// </summary>
        public static List<string> getProjectsNamesList()
        {
            return getFileslist(Work.FolderPROJECTS, PROJECT.fileExtention_project);
        }

        /// <summary>
        /// Full paths of the project files, in the order of getProjectsNamesList.
        /// </summary>
        public static List<string> getProjectsPathList()
        {
            var paths = new List<string>();
            foreach (string name in getProjectsNamesList())
                paths.Add(Work.FolderPROJECTS + name + PROJECT.fileExtention_project);
            return paths;
        }

        /// <summary>
        /// The name itself when it is free, otherwise the name with a number (see newNameSelectDigit).
        /// </summary>
        public static string newNameSelect(IEnumerable<string> existing, string name)
        {
            // Names differing only in letter case count as taken, since they name the same file on
            // Windows.
            var taken = new HashSet<string>(existing, StringComparer.OrdinalIgnoreCase);
            if (!taken.Contains(name)) return name;
            return NumberedName(taken, name);
        }

        /// <summary>
        /// Always a numbered name: the name without its trailing digits, followed by the lowest
        /// number not taken ("sensor" gives "sensor1", "sensor1" taken gives "sensor2").
        /// </summary>
        public static string newNameSelectDigit(IEnumerable<string> existing, string name)
        {
            return NumberedName(new HashSet<string>(existing, StringComparer.OrdinalIgnoreCase), name);
        }

        static string NumberedName(HashSet<string> taken, string name)
        {
            string stem = name.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            if (stem == "") stem = name;
            int n = 1;
            while (taken.Contains(stem + n)) n++;
            return stem + n;
        }

        // The flash image's layout is told at PROJECT.FlashImage.

        /// <summary>
        /// The project name and date stored in a flash image; false when either is missing.
        /// </summary>
        public static bool ExtractProjectNameAndDate(byte[] flash, ref string name, ref DateTime time)
        {
            bool hasName = false, hasDate = false;
            byte[] n = GetBytePileByLetter('N', flash, ref hasName);
            byte[] d = GetBytePileByLetter('D', flash, ref hasDate);
            if (!hasName || !hasDate) return false;
            if (!DateTime.TryParseExact(Encoding.Default.GetString(d), PROJECT.flashDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime t))
                return false;
            name = Encoding.Default.GetString(n);
            time = t;
            return true;
        }

        /// <summary>
        /// The bytes of the pile with this letter in a flash image; extracted tells whether it
        /// was found.
        /// </summary>
        public static byte[] GetBytePileByLetter(char letter, byte[] flash, ref bool extracted)
        {
            extracted = false;
            int at = PROJECT.flashHeader;
            while (at + 5 <= flash.Length && flash[at] != 0)
            {
                long n = BitConverter.ToUInt32(flash, at + 1);
                if (at + 5 + n > flash.Length) break;
                if (flash[at] == (byte)letter)
                {
                    byte[] pile = new byte[n];
                    Array.Copy(flash, at + 5, pile, 0, n);
                    extracted = true;
                    return pile;
                }
                at += 5 + (int)n;
            }
            return new byte[0];
        }
        #endregion

        #region controls
        /// <summary>
        /// The deepest visible control at a client point of the container; the container itself
        /// when no child lies there.
        /// </summary>
        public static Control FindControlAtPoint(Control container, Point pt)
        {
            Point screen = container.PointToScreen(pt);
            Control found = container;
            while (true)
            {
                Control child = found.GetChildAtPoint(found.PointToClient(screen), GetChildAtPointSkip.Invisible);
                if (child == null) return found;
                found = child;
            }
        }

        /// <summary>
        /// Turns on the protected DoubleBuffered property, against flicker of often repainted grids.
        /// </summary>
        public static void SetControlDoubleBuffered(Control c)
        {
            PropertyInfo p = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            p.SetValue(c, true, null);
        }

        /// <summary>
        /// Opens the menu at the lower left corner of the cell.
        /// </summary>
        public static void ShowContextMenuUnderDGVcell(ContextMenuStrip cm, DataGridView dgv, int column, int row)
        {
            Rectangle r = dgv.GetCellDisplayRectangle(column, row, true);
            cm.Show(dgv, r.X, r.Y + r.Height);
        }

        public static void ShowContextMenuUnderDGVcell(ContextMenuStrip cm, DataGridView dgv, string column, int row)
        {
            ShowContextMenuUnderDGVcell(cm, dgv, dgv.Columns[column].Index, row);
        }

        /// <summary>
        /// Scrolls the grid so that the first visible selected row stands in the middle of the view.
        /// Rows hidden by filters are skipped, since a hidden row cannot be the first one displayed.
        /// </summary>
        public static void CenterSelectedPositionInDGV(DataGridView dgv)
        {
            int index = -1;
            foreach (DataGridViewRow r in dgv.SelectedRows)
                if (r.Visible && (index == -1 || r.Index < index)) index = r.Index;
            if (index == -1) return;
            int first = index;
            int above = dgv.DisplayedRowCount(false) / 2;
            for (int i = index - 1; i >= 0 && above > 0; i--)
            {
                if (dgv.Rows[i].Visible)
                {
                    first = i;
                    above--;
                }
            }
            dgv.FirstDisplayedScrollingRowIndex = first;
        }
        #endregion
    }
}
