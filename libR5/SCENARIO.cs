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
        /// <summary>
        /// An episode that is no comment has an error in its formula or its pass marker
        /// (ReorderPassLevels).
        /// </summary>
        public bool syntaxError { get; set; }
        /// <summary>
        /// Why the scenario cannot go to its board, "" when it can (PROJECT.MakeCode).
        /// </summary>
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
        /// <summary>
        /// No step is marked as executed.
        /// </summary>
        public void ClearExecutionLights()
        {
            foreach (ASM a in Steps) a.lighted = false;
        }

        /// <summary>
        /// Compiles the episodes into Steps (see ASM): each formula line in postfix order, a line
        /// that sets nothing dropped by POP; a condition is followed by JZ to episode_skipIfzero,
        /// and a JMP to episode_skipFinaly follows an episode whose next episode is not the one
        /// that follows in the text. Comments give no steps. Returns why it cannot be compiled,
        /// "" when it can; Steps is then empty. Needs the checks of
        /// PROJECT.MarkEpisodesErrors_createRAMlists done.
        /// </summary>
        internal string Compile(int stackSize)
        {
            Steps = new List<ASM>();
            for (int i = 0; i < Episodes.Count; i++)
            {
                EPISODE ep = Episodes[i];
                if (ep.IsComment) continue;
                string where = Lang.TranslateAndCheck("line") + " " + i.ToString("0000") + ": ";
                if (ep.Error) return Fail(where + ep.ErrorText);
                if (ep.passError != "") return Fail(where + ep.passError);
            }
            // jumps name the episode first; its first step is put in when all steps are made
            var jumps = new List<ASM>();
            for (int i = 0; i < Episodes.Count; i++)
            {
                EPISODE ep = Episodes[i];
                if (ep.IsComment) continue;
                int depth = 0, deepest = 0;
                foreach (Statement st in ep.statements)
                {
                    foreach (Prim p in st.postfix)
                    {
                        ASM a = StepOf(p, i);
                        Steps.Add(a);
                        depth += a.Pushes - a.Pops;
                        deepest = Math.Max(deepest, depth);
                    }
                    if (ep.IsConditionalPass) break;
                    if (st.target != null) Steps.Add(new ASM(ASM.Mnemonic.SET, i) { element = st.target.nominal });
                    else Steps.Add(new ASM(ASM.Mnemonic.POP, i));
                    depth = 0;
                }
                if (deepest > stackSize)
                    return Fail(Lang.TranslateAndCheck("line") + " " + i.ToString("0000") + ": "
                        + Lang.TranslateAndCheck("the formula needs more stack places than the board has") + " (" + stackSize + ")");
                if (ep.IsConditionalPass)
                {
                    var jz = new ASM(ASM.Mnemonic.JZ, i) { operand = ep.episode_skipIfzero };
                    Steps.Add(jz);
                    jumps.Add(jz);
                }
                if (ep.episode_skipFinaly != Next(i))
                {
                    var jmp = new ASM(ASM.Mnemonic.JMP, i) { operand = ep.episode_skipFinaly };
                    Steps.Add(jmp);
                    jumps.Add(jmp);
                }
            }
            foreach (ASM j in jumps) j.operand = FirstStepOf(j.operand);
            return "";
        }

        private string Fail(string message)
        {
            Steps = new List<ASM>();
            return message;
        }

        private static ASM StepOf(Prim p, int episode)
        {
            var a = new ASM(p.mnemo, episode);
            switch (p.kind)
            {
                case PrimKind.name:
                    a.mnemo = p.previous ? ASM.Mnemonic.PAST : ASM.Mnemonic.LOAD;
                    a.element = p.nominal;
                    break;
                case PrimKind.number:
                    a.operand = p.value;
                    break;
                case PrimKind.time:
                    a.operand = (int)p.time;
                    break;
            }
            return a;
        }

        // the first step of the episode, or of the next one that has steps; Steps.Count at the end
        private int FirstStepOf(int episode)
        {
            for (int s = 0; s < Steps.Count; s++)
                if (Steps[s].episodeNumber >= episode) return s;
            return Steps.Count;
        }

        /// <summary>
        /// Renames the element in every formula (see EPISODE.ReplaceNominals).
        /// </summary>
        public void ReplaceMembersNominals(string oldName, string newName)
        {
            foreach (EPISODE ep in Episodes) ep.ReplaceNominals(oldName, newName);
        }

        /// <summary>
        /// The first and the last episode of the innermost IF block holding the line (from its
        /// IF to its end IF); -1 and -1 when the line is in no block.
        /// </summary>
        public void FindIFrange(int line, ref int begin, ref int end)
        {
            begin = -1;
            end = -1;
            foreach (Block b in ScanBlocks(false))
                if (b.begin <= line && line <= b.end && b.begin > begin)
                {
                    begin = b.begin;
                    end = b.end;
                }
        }

        /// <summary>
        /// Reads the IF structure from the pass markers of the episodes that are no comments.
        /// An IF opens a block whose condition is its formula; ELSEIF (another condition) and
        /// ELSE start the next branches; the end IF line is the last line of the block and is
        /// executed in its last branch. Sets each episode's level (the IF, ELSEIF, ELSE and end
        /// IF lines stand at the level of the block, the lines inside one deeper), passError,
        /// the jump targets episode_skipIfzero and episode_skipFinaly, and syntaxError.
        /// </summary>
        public void ReorderPassLevels()
        {
            List<Block> blocks = ScanBlocks(true);
            int n = Episodes.Count;
            var headerOf = new Block[n];
            foreach (Block b in blocks)
                foreach (int h in b.headers) headerOf[h] = b;
            // where the board goes on when it reaches position x by running on: a branch that
            // ends before an ELSEIF or ELSE leaves its block
            Func<int, int> flow = x =>
            {
                while (x < n && headerOf[x] != null) x = Next(headerOf[x].end);
                return x;
            };
            for (int i = 0; i < n; i++)
            {
                if (Episodes[i].IsComment) continue;
                Episodes[i].episode_skipFinaly = flow(Next(i));
                Episodes[i].episode_skipIfzero = Episodes[i].episode_skipFinaly;
            }
            foreach (Block b in blocks)
            {
                var all = new List<int> { b.begin };
                all.AddRange(b.headers);
                int after = flow(Next(b.end));
                for (int k = 0; k < all.Count; k++)
                {
                    EPISODE ep = Episodes[all[k]];
                    if (!ep.IsConditionalPass) continue;
                    int nextHeader = k + 1 < all.Count ? all[k + 1] : -1;
                    int first = Next(all[k]);
                    ep.episode_skipIfzero = nextHeader >= 0 ? nextHeader : after;
                    ep.episode_skipFinaly = first == nextHeader ? after : first;
                }
            }
            bool error = false;
            foreach (EPISODE ep in Episodes)
                if (!ep.IsComment && (ep.Error || ep.passError != "")) error = true;
            syntaxError = error;
        }

        // the next episode after i that is no comment; Count at the end
        private int Next(int i)
        {
            i++;
            while (i < Episodes.Count && Episodes[i].IsComment) i++;
            return i;
        }

        /// <summary>
        /// The IF blocks in the order of their IF lines. An unclosed block ends with the last
        /// episode. With mark, sets level and passError of every episode.
        /// </summary>
        private List<Block> ScanBlocks(bool mark)
        {
            var blocks = new List<Block>();
            var open = new Stack<Block>();
            for (int i = 0; i < Episodes.Count; i++)
            {
                EPISODE ep = Episodes[i];
                int level = open.Count;
                string error = "";
                if (!ep.IsComment)
                {
                    Block b = open.Count > 0 ? open.Peek() : null;
                    switch (ep.Pass)
                    {
                        case PassType.IF_binded:
                            b = new Block { begin = i, level = level };
                            blocks.Add(b);
                            open.Push(b);
                            break;
                        case PassType.ELSE_IF:
                        case PassType.ELSE:
                            bool isElse = ep.Pass == PassType.ELSE;
                            if (b == null) error = isElse ? "ELSE without IF" : "ELSEIF without IF";
                            else
                            {
                                level = b.level;
                                if (b.hasElse) error = isElse ? "a second ELSE" : "ELSEIF after ELSE";
                                else
                                {
                                    b.headers.Add(i);
                                    b.hasElse = isElse;
                                }
                            }
                            break;
                        case PassType.IF_end:
                            if (b == null) error = "end IF without IF";
                            else
                            {
                                level = b.level;
                                b.end = i;
                                open.Pop();
                            }
                            break;
                    }
                }
                if (mark)
                {
                    ep.level = level;
                    ep.passError = error == "" ? "" : Lang.TranslateAndCheck(error);
                }
            }
            foreach (Block b in open)
            {
                b.end = Episodes.Count - 1;
                if (mark) Episodes[b.begin].passError = Lang.TranslateAndCheck("IF without end IF");
            }
            return blocks;
        }

        /// <summary>
        /// An IF block: its IF line, its ELSEIF and ELSE lines, its end IF line.
        /// </summary>
        private class Block
        {
            public int begin;
            public int end = -1;
            public int level;
            public bool hasElse;
            public List<int> headers = new List<int>();
        }
    }
}
