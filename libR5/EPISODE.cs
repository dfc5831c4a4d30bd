using System;
using System.Collections.Generic;
using System.Text;

namespace libR5
{
    /// <summary>
    /// One line of a board's scenario: a formula or a comment.
    ///
    /// A formula is one or more lines (statements). A line is "element : expression", which
    /// sets the element, or an expression alone. The episode of an IF or ELSEIF marker is a
    /// condition: one expression, nothing set. Expressions are made of
    ///   operands   element names (brief or comment), numbers ("12", "23.5": one decimal at
    ///              most, kept in tenths), the clock words of ASM.TimeAsm, INIT (the first
    ///              execution after the board is turned on), Separator.Available (the data of
    ///              the local network are available), Separator.Before before an element name
    ///              (the element's value in the previous cycle)
    ///   operations from the weakest: | ; &amp; ; = &lt;&gt; &lt; &gt; &lt;= &gt;= (not chained) ; + - ;
    ///              * / ; a minus before an operand; brackets ( )
    /// An element may be set on its own board (or when it is on no board) if it is a variable or
    /// an output; elements of other boards may be read.
    ///
    /// TextForFile, one line of the scenario text: a header "[" + "#" for a comment + the pass
    /// code (IF, ELSEIF, ELSE, ENDIF) + "]" when any of them is set, then the text with "\\" for a
    /// backslash, "\n" for a line break and "\r" for a carriage return. A text with no header
    /// is a formula.
    /// </summary>
    public class EPISODE
    {
        private const char headerBegin = '[';
        private const char headerEnd = ']';
        private const string commentCode = "#";
        private static readonly Dictionary<PassType, string> passCodes = new Dictionary<PassType, string>
        {
            { PassType.NOT_SET, "" },
            { PassType.IF_binded, "IF" },
            { PassType.ELSE_IF, "ELSEIF" },
            { PassType.ELSE, "ELSE" },
            { PassType.IF_end, "ENDIF" },
        };
        private static readonly Dictionary<string, ASM.Mnemonic> operations = new Dictionary<string, ASM.Mnemonic>
        {
            { "+", ASM.Mnemonic.ADD },
            { "-", ASM.Mnemonic.SUB },
            { "*", ASM.Mnemonic.MUL },
            { "/", ASM.Mnemonic.DIV },
            { "&", ASM.Mnemonic.AND },
            { "|", ASM.Mnemonic.OR },
            { "=", ASM.Mnemonic.EQ },
            { "<>", ASM.Mnemonic.NE },
            { "<", ASM.Mnemonic.LS },
            { ">", ASM.Mnemonic.GT },
            { "<=", ASM.Mnemonic.LE },
            { ">=", ASM.Mnemonic.GE },
        };

        private string text = "";
        private bool isComment;
        private PassType pass;
        // the board whose scenario holds the episode (set by the project's checks), -1 unknown
        private int board = -1;
        private readonly List<string> errors = new List<string>();

        // parser state: the line being parsed, the next token, the postfix output
        private List<Prim> line;
        private int pos;
        private bool failed;
        private List<Prim> output;

        /// <summary>
        /// Takes the episode as TextForFile gives it, or a bare formula ("0").
        /// </summary>
        public EPISODE(string fileText)
        {
            string body = fileText;
            int end = fileText.IndexOf(headerEnd);
            if (fileText.Length > 0 && fileText[0] == headerBegin && end > 0)
            {
                string header = fileText.Substring(1, end - 1);
                bool comment = header.StartsWith(commentCode);
                if (comment) header = header.Substring(commentCode.Length);
                foreach (var pair in passCodes)
                    if (pair.Value == header)
                    {
                        isComment = comment;
                        pass = pair.Key;
                        body = fileText.Substring(end + 1);
                        break;
                    }
            }
            text = Syntax.Unescape(body);
            Parse();
        }

        /// <summary>
        /// The formula or the comment; setting it parses the formula at once.
        /// </summary>
        public string Text
        {
            get => text;
            set
            {
                text = value;
                Parse();
            }
        }
        /// <summary>
        /// The episode as one line of the scenario text (see the class comment).
        /// </summary>
        public string TextForFile
        {
            get
            {
                string body = Syntax.Escape(text);
                if (!isComment && pass == PassType.NOT_SET && (text.Length == 0 || text[0] != headerBegin)) return body;
                return headerBegin + (isComment ? commentCode : "") + passCodes[pass] + headerEnd + body;
            }
        }
        /// <summary>
        /// A comment keeps its text and its pass marker but is no formula: no primitives, no
        /// error, no code.
        /// </summary>
        public bool IsComment
        {
            get => isComment;
            set
            {
                isComment = value;
                Parse();
            }
        }
        public PassType Pass
        {
            get => pass;
            set
            {
                pass = value;
                Parse();
            }
        }
        public bool Error => errors.Count > 0;
        /// <summary>
        /// What is wrong with the formula, one message a line; "" when nothing is.
        /// </summary>
        public string ErrorText => string.Join("\n", errors);
        /// <summary>
        /// The formula is the condition of an IF or ELSEIF.
        /// </summary>
        public bool IsConditionalPass => !isComment && (pass == PassType.IF_binded || pass == PassType.ELSE_IF);
        /// <summary>
        /// Nesting depth in the IF blocks (SCENARIO.ReorderPassLevels).
        /// </summary>
        public int level { get; set; }
        /// <summary>
        /// What is wrong with the pass marker in the IF structure, "" when nothing is
        /// (SCENARIO.ReorderPassLevels).
        /// </summary>
        public string passError { get; set; } = "";
        public List<Prim> primitives { get; private set; } = new List<Prim>();
        /// <summary>
        /// The lines of the formula in postfix order; meant for the compiler when Error is false.
        /// </summary>
        public List<Statement> statements { get; private set; } = new List<Statement>();
        /// <summary>
        /// The episode the board goes on with when a condition is not fulfilled; an index of
        /// SCENARIO.Episodes, the count of episodes for the end of the scenario.
        /// </summary>
        public int episode_skipIfzero { get; set; }
        /// <summary>
        /// The episode the board goes on with after this one (for a condition: when it is
        /// fulfilled); an index of SCENARIO.Episodes, the count for the end of the scenario.
        /// </summary>
        public int episode_skipFinaly { get; set; }
        /// <summary>
        /// The formula sets an element whose row is selected in the elements window.
        /// </summary>
        public bool foundSelectedElements_setInFormula
        {
            get
            {
                foreach (Prim p in primitives)
                    if (p.isTarget && p.HasRealElement && PROJECT.Elements[p.nominal].selectedRow) return true;
                return false;
            }
        }
        /// <summary>
        /// The formula names an element whose row is selected in the elements window.
        /// </summary>
        public bool foundSelectedElements_usedInFormula
        {
            get
            {
                foreach (Prim p in primitives)
                    if (p.HasRealElement && PROJECT.Elements[p.nominal].selectedRow) return true;
                return false;
            }
        }

        /// <summary>
        /// Writes the new name in the text wherever a name stands for find (an element brief, or
        /// a name that is no element); returns how many were replaced. Comments are not changed.
        /// </summary>
        public int ReplaceNominals(string find, string replace)
        {
            string t = text;
            int count = 0;
            for (int i = primitives.Count - 1; i >= 0; i--)
            {
                Prim p = primitives[i];
                if (p.kind != PrimKind.name || p.nominal != find) continue;
                t = t.Remove(p.position, p.length).Insert(p.position, replace);
                count++;
            }
            if (count > 0) Text = t;
            return count;
        }

        /// <summary>
        /// Parses again for the board that holds the episode: names are looked up anew and the
        /// board's own rules are checked.
        /// </summary>
        internal void Check(int device)
        {
            board = device;
            Parse();
        }

        /// <summary>
        /// Writes every element name that was typed as the element's comment as its brief.
        /// </summary>
        internal void WriteNamesAsBriefs()
        {
            string t = text;
            for (int i = primitives.Count - 1; i >= 0; i--)
            {
                Prim p = primitives[i];
                if (p.HasRealElement && t.Substring(p.position, p.length) != p.nominal)
                    t = t.Remove(p.position, p.length).Insert(p.position, p.nominal);
            }
            Text = t;
        }

        #region parser
        private void Parse()
        {
            primitives = new List<Prim>();
            statements = new List<Statement>();
            errors.Clear();
            if (isComment) return;
            Tokenize();

            var lines = new List<List<Prim>>();
            var current = new List<Prim>();
            foreach (Prim p in primitives)
            {
                if (p.kind != PrimKind.lineBreak) current.Add(p);
                else
                {
                    lines.Add(current);
                    current = new List<Prim>();
                }
            }
            lines.Add(current);
            foreach (List<Prim> l in lines)
                if (l.Count > 0) ParseLine(l);
            if (statements.Count == 0 && !Error) AddError(null, Lang.TranslateAndCheck("the formula is empty"));

            if (IsConditionalPass)
            {
                if (statements.Count > 1) AddError(primitives.Find(p => p.kind == PrimKind.lineBreak), "a condition is one line");
                foreach (Prim p in primitives)
                    if (p.kind == PrimKind.set) AddError(p, "a condition sets nothing: no ':' in it");
            }
            CheckElements();
        }

        private void Tokenize()
        {
            string t = text;
            int i = 0;
            while (i < t.Length)
            {
                char c = t[i];
                int start = i;
                if (c == ' ')
                {
                    i++;
                }
                else if (c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < t.Length && t[i + 1] == '\n') i++;
                    i++;
                    primitives.Add(new Prim { kind = PrimKind.lineBreak, nominal = "\n", position = start, length = i - start });
                }
                else if (char.IsLetter(c))
                {
                    while (i < t.Length && char.IsLetterOrDigit(t[i])) i++;
                    AddWord(t.Substring(start, i - start), start, false);
                }
                else if (char.IsDigit(c))
                {
                    i = AddNumber(t, start);
                }
                else if (string.CompareOrdinal(t, i, Separator.Before, 0, Separator.Before.Length) == 0)
                {
                    i += Separator.Before.Length;
                    int j = i;
                    while (j < t.Length && t[j] == ' ') j++;
                    if (j < t.Length && char.IsLetter(t[j]))
                    {
                        i = j;
                        while (i < t.Length && char.IsLetterOrDigit(t[i])) i++;
                        AddWord(t.Substring(j, i - j), j, true);
                    }
                    else
                    {
                        var p = new Prim { kind = PrimKind.before, nominal = Separator.Before, Text_nominal = Separator.Before, position = start, length = i - start };
                        primitives.Add(p);
                        AddError(p, "'" + Separator.Before + "' " + Lang.TranslateAndCheck("stands before an element name"));
                    }
                }
                else if (string.CompareOrdinal(t, i, Separator.Available, 0, Separator.Available.Length) == 0)
                {
                    i += Separator.Available.Length;
                    primitives.Add(new Prim { kind = PrimKind.available, mnemo = ASM.Mnemonic.LAN, nominal = Separator.Available, Text_nominal = Separator.Available, position = start, length = i - start });
                }
                else
                {
                    string sign = c.ToString();
                    if (i + 1 < t.Length && operations.ContainsKey(t.Substring(i, 2))) sign = t.Substring(i, 2);
                    i += sign.Length;
                    var p = new Prim { nominal = sign, operatorSign = sign, Text_nominal = sign, position = start, length = sign.Length };
                    if (operations.ContainsKey(sign))
                    {
                        p.kind = PrimKind.operation;
                        p.mnemo = operations[sign];
                    }
                    else if (sign == ":")
                    {
                        p.kind = PrimKind.set;
                        p.mnemo = ASM.Mnemonic.SET;
                    }
                    else if (sign == "(") p.kind = PrimKind.open;
                    else if (sign == ")") p.kind = PrimKind.close;
                    else p.kind = PrimKind.unknown;
                    primitives.Add(p);
                    if (sign == ".") AddError(p, Lang.TranslateAndCheck("a number starts with a digit"));
                    else if (p.kind == PrimKind.unknown) AddError(p, Lang.TranslateAndCheck("sign not in the language") + ": '" + sign + "'");
                }
            }
        }

        /// <summary>
        /// A name: a clock word, INIT, or an element found by brief, then by comment.
        /// </summary>
        private void AddWord(string word, int start, bool previous)
        {
            var p = new Prim { nominal = word, position = start, length = word.Length, previous = previous };
            p.Text_nominal = previous ? Separator.Before + word : word;
            if (previous) p.TextPrefix = Separator.Before;
            primitives.Add(p);
            if (Enum.IsDefined(typeof(ASM.TimeAsm), word))
            {
                p.kind = PrimKind.time;
                p.mnemo = ASM.Mnemonic.TIME;
                p.time = (ASM.TimeAsm)Enum.Parse(typeof(ASM.TimeAsm), word);
            }
            else if (word == ASM.Mnemonic.INIT.ToString())
            {
                p.kind = PrimKind.init;
                p.mnemo = ASM.Mnemonic.INIT;
            }
            else
            {
                p.kind = PrimKind.name;
                p.mnemo = ASM.Mnemonic.Formula;
                string brief = FindElement(word);
                if (brief != null) p.nominal = brief;
                else AddError(p, Lang.TranslateAndCheck("unknown name") + " \"" + word + "\"");
                return;
            }
            if (previous) AddError(p, "'" + Separator.Before + "' " + Lang.TranslateAndCheck("stands before an element name"));
        }

        private static string FindElement(string name)
        {
            if (PROJECT.Elements.ContainsKey(name)) return name;
            foreach (var pair in PROJECT.Elements)
                if (pair.Value.comment == name) return pair.Key;
            return null;
        }

        /// <summary>
        /// Digits, then a point and one digit: the value in tenths. Returns the index after it.
        /// </summary>
        private int AddNumber(string t, int start)
        {
            int i = start;
            while (i < t.Length && char.IsDigit(t[i])) i++;
            string whole = t.Substring(start, i - start);
            string fraction = null;
            if (i < t.Length && t[i] == '.')
            {
                int f = ++i;
                while (i < t.Length && char.IsDigit(t[i])) i++;
                fraction = t.Substring(f, i - f);
            }
            string token = t.Substring(start, i - start);
            var p = new Prim { kind = PrimKind.number, mnemo = ASM.Mnemonic.NUMBER, nominal = token, Text_nominal = token, position = start, length = token.Length };
            primitives.Add(p);
            if (fraction == "") AddError(p, Lang.TranslateAndCheck("a digit must follow the point") + ": " + token);
            else if (fraction != null && fraction.Length > 1) AddError(p, Lang.TranslateAndCheck("one decimal at most") + ": " + token);
            else
            {
                string digits = whole.TrimStart('0');
                long tenths = digits.Length > 10 ? long.MaxValue : (digits == "" ? 0 : long.Parse(digits)) * 10;
                if (fraction != null) tenths += fraction[0] - '0';
                if (tenths > int.MaxValue) AddError(p, Lang.TranslateAndCheck("the number is too big") + ": " + token);
                else p.value = (int)tenths;
            }
            return i;
        }

        /// <summary>
        /// One line: "element : expression" or an expression.
        /// </summary>
        private void ParseLine(List<Prim> tokens)
        {
            var statement = new Statement();
            statements.Add(statement);
            int start = 0;
            if (tokens.Count > 1 && tokens[1].kind == PrimKind.set)
            {
                Prim target = tokens[0];
                if (target.kind != PrimKind.name || target.previous) AddError(target, Lang.TranslateAndCheck("only an element can be set"));
                else target.isTarget = true;
                statement.target = target;
                start = 2;
                if (tokens.Count == 2)
                {
                    AddError(tokens[1], Lang.TranslateAndCheck("an expression must follow ':'"));
                    return;
                }
            }
            for (int i = start; i < tokens.Count; i++)
            {
                if (tokens[i].kind == PrimKind.set)
                {
                    AddError(tokens[i], Lang.TranslateAndCheck("':' stands only after the element to set"));
                    return;
                }
                // a sign that is no token was reported already
                if (tokens[i].kind == PrimKind.unknown || tokens[i].kind == PrimKind.before) return;
            }
            line = tokens;
            pos = start;
            failed = false;
            output = statement.postfix;
            ParseOr();
            if (failed) return;
            if (pos < line.Count)
            {
                if (line[pos].kind == PrimKind.close) Fail(line[pos], Lang.TranslateAndCheck("this bracket has no '('"));
                else Fail(line[pos], Lang.TranslateAndCheck("an operation sign is missing before") + " \"" + line[pos].Text_nominal + "\"");
            }
        }

        private bool At(ASM.Mnemonic mnemo)
        {
            return !failed && pos < line.Count && line[pos].kind == PrimKind.operation && line[pos].mnemo == mnemo;
        }

        private void Fail(Prim p, string message)
        {
            failed = true;
            AddError(p, message);
        }

        private void ParseOr()
        {
            ParseAnd();
            while (At(ASM.Mnemonic.OR))
            {
                Prim op = line[pos++];
                ParseAnd();
                output.Add(op);
            }
        }

        private void ParseAnd()
        {
            ParseComparison();
            while (At(ASM.Mnemonic.AND))
            {
                Prim op = line[pos++];
                ParseComparison();
                output.Add(op);
            }
        }

        private void ParseComparison()
        {
            ParseSum();
            if (failed || pos >= line.Count || !line[pos].IsComparison) return;
            Prim op = line[pos++];
            ParseSum();
            output.Add(op);
            if (!failed && pos < line.Count && line[pos].IsComparison)
                Fail(line[pos], Lang.TranslateAndCheck("comparisons are joined with & or |"));
        }

        private void ParseSum()
        {
            ParseTerm();
            while (At(ASM.Mnemonic.ADD) || At(ASM.Mnemonic.SUB))
            {
                Prim op = line[pos++];
                ParseTerm();
                output.Add(op);
            }
        }

        private void ParseTerm()
        {
            ParseUnary();
            while (At(ASM.Mnemonic.MUL) || At(ASM.Mnemonic.DIV))
            {
                Prim op = line[pos++];
                ParseUnary();
                output.Add(op);
            }
        }

        private void ParseUnary()
        {
            if (At(ASM.Mnemonic.SUB))
            {
                Prim op = line[pos++];
                op.unary = true;
                op.mnemo = ASM.Mnemonic.NEG;
                ParseUnary();
                output.Add(op);
            }
            else ParsePrimary();
        }

        private void ParsePrimary()
        {
            if (failed) return;
            if (pos >= line.Count)
            {
                Fail(line[line.Count - 1], Lang.TranslateAndCheck("an operand is missing after") + " \"" + line[line.Count - 1].Text_nominal + "\"");
                return;
            }
            Prim p = line[pos];
            if (p.IsOperand)
            {
                pos++;
                output.Add(p);
            }
            else if (p.kind == PrimKind.open)
            {
                pos++;
                ParseOr();
                if (failed) return;
                if (pos >= line.Count) Fail(p, Lang.TranslateAndCheck("the bracket is not closed"));
                else if (line[pos].kind != PrimKind.close) Fail(line[pos], Lang.TranslateAndCheck("an operation sign is missing before") + " \"" + line[pos].Text_nominal + "\"");
                else pos++;
            }
            else Fail(p, Lang.TranslateAndCheck("an operand is missing before") + " \"" + p.Text_nominal + "\"");
        }

        /// <summary>
        /// What the elements allow: ports must be on a board; only variables and outputs are set,
        /// and only by their own board.
        /// </summary>
        private void CheckElements()
        {
            foreach (Prim p in primitives)
            {
                ELEMENT E;
                if (p.kind != PrimKind.name || !PROJECT.Elements.TryGetValue(p.nominal, out E)) continue;
                if (E.IsPort && E.Device < 0) AddError(p, Lang.TranslateAndCheck("the port is on no board") + ": " + p.nominal);
                if (!p.isTarget) continue;
                if (E.Type == KIND.constant) AddError(p, Lang.TranslateAndCheck("a constant is not set by formulas") + ": " + p.nominal);
                else if (E.IsPortInput) AddError(p, Lang.TranslateAndCheck("an input is not set by formulas") + ": " + p.nominal);
                else if (board >= 0 && E.Device >= 0 && E.Device != board)
                    AddError(p, p.nominal + " " + Lang.TranslateAndCheck("is set only on its board") + " " + E.Device);
            }
        }

        /// <summary>
        /// Marks the primitive (its first error counts) and adds the message to ErrorText.
        /// </summary>
        private void AddError(Prim p, string message)
        {
            if (p != null && p.error.Absent) p.error.Text = message;
            if (!errors.Contains(message)) errors.Add(message);
        }
        #endregion
    }
}
