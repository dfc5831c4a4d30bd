using System;
using System.Collections.Generic;
using System.Globalization;

namespace libR5
{
    /// <summary>
    /// The watches of the open project's elements, kept in the general config file under
    /// "debugWatch:" for each project, one watch a line: the element brief, the comparison,
    /// the value in tenths and 1 or 0 for armed, "V1 &gt;= 125 1". Only watches with a value are
    /// written.
    /// </summary>
    public static class DebugWatch
    {
        /// <summary>
        /// Gives every element the watch its line holds, or none.
        /// </summary>
        public static void ParseList(string[] list)
        {
            foreach (ELEMENT E in PROJECT.Elements.Values) E.W = new Watch();
            foreach (string line in list)
            {
                string[] parts = line.Split(' ');
                ELEMENT E;
                int value;
                if (parts.Length != 4 || !PROJECT.Elements.TryGetValue(parts[0], out E)
                    || Array.IndexOf(Watch.operators, parts[1]) < 0
                    || !int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) continue;
                E.W.set = true;
                E.W.Operator = parts[1];
                E.W.Value = value;
                E.W.enabled = parts[3] == "1";
            }
        }

        public static string TextForProjectFile()
        {
            var lines = new List<string>();
            foreach (var pair in PROJECT.Elements)
            {
                Watch W = pair.Value.W;
                if (!W.set) continue;
                lines.Add(pair.Key + " " + W.Operator + " " + W.Value.ToString(CultureInfo.InvariantCulture) + " " + (W.enabled ? "1" : "0"));
            }
            return string.Join("\n", lines);
        }
    }
}
