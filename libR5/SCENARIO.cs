using System;
using System.Collections.Generic;
using System.Text;

namespace libR5
{
    /// <summary>
    /// The program of one board: its episodes, one a line of the text, and the operations
    /// compiled from them.
    /// </summary>
    public class SCENARIO
    {
        public SCENARIO(string text)
        {
            string[] lines = text.Split('\n');
            // Text ends every episode with a line break, so the piece after the last break is
            // empty and is not an episode. "" gives no episodes, "\n" one empty episode.
            int count = lines.Length;
            if (lines[count - 1] == "") count--;
            for (int i = 0; i < count; i++) Episodes.Add(new EPISODE(lines[i]));
        }
        public List<EPISODE> Episodes { get; set; } = new List<EPISODE>();
        public List<ASM> Steps { get; set; } = new List<ASM>();
        public bool syntaxError { get; set; }
        public string compileError { get; set; } = "";
        public string Text
        {
            get
            {
                var sb = new StringBuilder();
                foreach (EPISODE ep in Episodes) sb.Append(ep.TextForFile).Append('\n');
                return sb.ToString();
            }
        }
        public void ClearExecutionLights() { throw new NotImplementedException(); }
        public void ReplaceMembersNominals(string oldName, string newName) { throw new NotImplementedException(); }
        public void FindIFrange(int line, ref int begin, ref int end) { throw new NotImplementedException(); }

        /// <summary>
        /// Sets each episode's nesting level from the pass markers: an IF opens a block one level
        /// deeper, its ELSEIF and ELSE lines stand at the level of the IF, and the IF-end line is
        /// the last line of the block. Episodes without markers stay at level 0. Checking the
        /// structure (passError) is left to the scenario parser.
        /// </summary>
        public void ReorderPassLevels()
        {
            int depth = 0;
            foreach (EPISODE ep in Episodes)
            {
                switch (ep.Pass)
                {
                    case PassType.IF_binded:
                        ep.level = depth;
                        depth++;
                        break;
                    case PassType.ELSE_IF:
                    case PassType.ELSE:
                        ep.level = Math.Max(depth - 1, 0);
                        break;
                    case PassType.IF_end:
                        ep.level = depth;
                        if (depth > 0) depth--;
                        break;
                    default:
                        ep.level = depth;
                        break;
                }
            }
        }
    }
}
