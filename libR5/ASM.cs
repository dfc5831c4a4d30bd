using System;
using System.Collections.Generic;

namespace libR5
{
    /// <summary>
    /// One operation of a board's compiled scenario (SCENARIO.Steps; its index there is the
    /// value of the board's PC). The board evaluates on a stack of values in tenths:
    ///   LOAD e      pushes the current value A of element e
    ///   PAST e      pushes the value B of element e in the previous cycle
    ///   NUMBER n    pushes the number n
    ///   TIME t      pushes the clock word t (ASM.TimeAsm)
    ///   INIT        pushes 1 during the first cycle after a start or reset, else 0
    ///   LAN         pushes 1 when the values of the local network are available, else 0
    ///   ADD SUB MUL DIV, AND OR, EQ NE LS GT LE GE   pop two values, push the result
    ///   NEG         pops a value, pushes its negative
    ///   SET e       pops a value into the current value A of element e
    ///   POP         drops the value of a line that sets nothing
    ///   JZ s        pops a value and goes on at step s when it is 0
    ///   JMP s       goes on at step s
    /// A jump to the count of steps ends the cycle. True is 1 (10 in tenths), false 0.
    /// </summary>
    public class ASM
    {
        public ASM(Mnemonic mnemo, int episodeNumber)
        {
            this.mnemo = mnemo;
            this.episodeNumber = episodeNumber;
        }
        public bool breakpoint { get; set; }
        /// <summary>
        /// The episode the step was compiled from, an index of SCENARIO.Episodes.
        /// </summary>
        public int episodeNumber { get; set; }
        public bool IsJump => mnemo == Mnemonic.JZ || mnemo == Mnemonic.JMP;
        /// <summary>
        /// Executed since the lights were last cleared.
        /// </summary>
        public bool lighted { get; set; }
        public ASM.Mnemonic mnemo { get; set; }
        /// <summary>
        /// The element brief of LOAD, PAST and SET.
        /// </summary>
        public string element { get; set; } = "";
        /// <summary>
        /// The number of NUMBER (tenths), the step of a jump, the clock word of TIME.
        /// </summary>
        public int operand { get; set; }

        /// <summary>
        /// How many values the step takes from the stack and how many it puts there.
        /// </summary>
        public int Pops
        {
            get
            {
                if (IsBinary) return 2;
                if (mnemo == Mnemonic.NEG || mnemo == Mnemonic.SET || mnemo == Mnemonic.POP || mnemo == Mnemonic.JZ) return 1;
                return 0;
            }
        }
        public int Pushes => mnemo == Mnemonic.SET || mnemo == Mnemonic.POP || IsJump ? 0 : 1;
        public bool IsBinary => mnemo >= Mnemonic.ADD && mnemo <= Mnemonic.GE && mnemo != Mnemonic.NEG;

        /// <summary>
        /// The operand as the asm row shows it: the element, number, clock word or target step.
        /// On the pointer row the values the step will take follow in brackets, "[3 4]"; error
        /// tells that the stack cannot run the step.
        /// </summary>
        public string TextSecondOperator(bool isPointer, STACK stack, out bool error)
        {
            error = false;
            string s = "";
            switch (mnemo)
            {
                case Mnemonic.LOAD:
                case Mnemonic.SET:
                    s = PROJECT.GetElementNameText_briefORcomment(element);
                    break;
                case Mnemonic.PAST:
                    s = Separator.Before + PROJECT.GetElementNameText_briefORcomment(element);
                    break;
                case Mnemonic.NUMBER:
                    s = Syntax.IntToString(operand, true);
                    break;
                case Mnemonic.TIME:
                    s = ((TimeAsm)operand).ToString();
                    break;
                case Mnemonic.JZ:
                case Mnemonic.JMP:
                    s = operand.ToString();
                    break;
            }
            if (!isPointer) return s;
            int n = stack.position + 1;
            error = n < Pops || n - Pops + Pushes > stack.P.Length;
            var values = new List<string>();
            for (int i = Math.Max(0, n - Pops); i < n; i++) values.Add(Syntax.IntToString(stack.P[i], true));
            if (values.Count > 0) s += (s == "" ? "" : "  ") + "[" + string.Join(" ", values) + "]";
            return s;
        }

        public enum TimeAsm
        {
            SEC,
            MIN,
            HOUR,
            DAY,
            DATE,
            MONTH,
            YEAR,
        }

        /// <summary>
        /// Operations of the board. The formula parser gives each primitive the one it stands for
        /// (Prim.mnemo): an element reference is Formula, a number NUMBER, a clock word TIME, the
        /// network sign LAN, the set mark SET, brackets and line breaks NONE. The compiler turns
        /// an element reference into LOAD or PAST and adds POP, JZ and JMP (see the class comment).
        /// </summary>
        public enum Mnemonic
        {
            Formula,
            INIT,
            NUMBER,
            TIME,
            LAN,
            SET,
            ADD,
            SUB,
            MUL,
            DIV,
            NEG,
            AND,
            OR,
            EQ,
            NE,
            LS,
            GT,
            LE,
            GE,
            NONE,
            LOAD,
            PAST,
            POP,
            JZ,
            JMP,
        }
    }
}
