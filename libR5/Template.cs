using System;
using System.Collections.Generic;
using System.IO;

namespace libR5
{
    /// <summary>
    /// Episodes kept for reuse in the file Work.FolderTemplates + name + extention: one episode
    /// a line as EPISODE.TextForFile gives it, every element named by its brief, whose letters
    /// tell the element's kind (ELEMENT.DefineElementTypeFromBrief).
    /// </summary>
    public class Template
    {
        private readonly string path;

        /// <summary>
        /// A new template with no episodes: its file is written empty at once.
        /// </summary>
        public Template(string name)
        {
            path = Work.FolderTemplates + name + extention;
            Directory.CreateDirectory(Work.FolderTemplates);
            File.WriteAllText(path, "");
        }

        /// <summary>
        /// A template read from its file's text. Each element it names is written in the
        /// episodes as a stand-in brief of the same kind, a number no element has and no new
        /// element gets (see extractedRefs).
        /// </summary>
        public Template(string name, string text)
        {
            path = Work.FolderTemplates + name + extention;
            foreach (string line in text.Split('\n'))
                if (line.TrimEnd('\r') != "") episodes.Add(new EPISODE(line.TrimEnd('\r')));

            // each name as the episodes resolve it, with the brief written in the file
            var names = new Dictionary<string, string>();
            foreach (EPISODE ep in episodes)
                foreach (Prim p in ep.primitives)
                    if (p.kind == PrimKind.name && !names.ContainsKey(p.nominal))
                        names.Add(p.nominal, ep.Text.Substring(p.position, p.length));
            // New elements get the lowest free numbers (PROJECT.SelectNewBriefName), so the
            // stand-ins start above every number in use and above what the new ones can take.
            long number = 0;
            foreach (var pair in PROJECT.Elements)
                number = Math.Max(number, Math.Max(NumberOf(pair.Key), NumberOf(pair.Value.comment)));
            foreach (string brief in names.Values) number = Math.Max(number, NumberOf(brief));
            number += 2 * (PROJECT.Elements.Count + names.Count) + 2;
            foreach (var pair in names)
            {
                string standIn = pair.Value.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') + number++;
                foreach (EPISODE ep in episodes) ep.ReplaceNominals(pair.Key, standIn);
                extractedRefs[pair.Value] = standIn;
            }
        }

        public List<EPISODE> episodes { get; set; } = new List<EPISODE>();
        /// <summary>
        /// The elements the episodes name: the brief in the file, and the stand-in brief the
        /// episodes now hold for it.
        /// </summary>
        public Dictionary<string, string> extractedRefs { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Adds the episode (TextForFile form) to the template and to its file, with its element
        /// names written as briefs.
        /// </summary>
        public void AddNewEpisode(string text)
        {
            var ep = new EPISODE(text);
            ep.WriteNamesAsBriefs();
            episodes.Add(ep);
            File.AppendAllText(path, ep.TextForFile + "\n");
        }

        public static string extention { get; } = ".r5t";
        public static string defaultName { get; } = "template";

        // the number at the end of a name, 0 when none
        private static long NumberOf(string name)
        {
            int i = name.Length;
            while (i > 0 && char.IsDigit(name[i - 1])) i--;
            string digits = name.Substring(i);
            if (digits == "" || digits.Length > 9) return 0;
            return long.Parse(digits);
        }
    }
}
