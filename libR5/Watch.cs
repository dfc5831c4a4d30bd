using System;

namespace libR5
{
    /// <summary>
    /// The conditional stop of an element in the debugger (ELEMENT.W): when a board sets the
    /// element and its new value compared with Value holds, the board stops (WATCH_STOP).
    /// </summary>
    public class Watch
    {
        /// <summary>
        /// The comparisons Alt+click goes through, in order.
        /// </summary>
        internal static readonly string[] operators = { "=", ">", ">=", "<", "<=", "<>" };
        private bool isSet;

        /// <summary>
        /// The watch stops the board; a value given arms it, right-click switches it.
        /// </summary>
        public bool enabled { get; set; }
        /// <summary>
        /// The comparison and the value: "&gt;= 12.5"; "" without a value.
        /// </summary>
        public string Text => set ? Operator + " " + ValueText : "";
        /// <summary>
        /// The value as the user writes it, "12.5"; "" without a value.
        /// </summary>
        public string ValueText => set ? Syntax.IntToString(Value, true) : "";
        /// <summary>
        /// A value is given. Setting it arms the watch, clearing it disarms it.
        /// </summary>
        public bool set
        {
            get => isSet;
            set
            {
                isSet = value;
                enabled = value;
            }
        }
        /// <summary>
        /// The value compared with, in tenths.
        /// </summary>
        public int Value { get; set; }
        public string Operator { get; set; } = operators[0];

        public void RotateOperator()
        {
            Operator = operators[(Array.IndexOf(operators, Operator) + 1) % operators.Length];
        }

        /// <summary>
        /// The watch is armed, has a value, and the element's new value meets the comparison.
        /// </summary>
        public bool Holds(int a)
        {
            if (!enabled || !set) return false;
            switch (Operator)
            {
                case ">": return a > Value;
                case ">=": return a >= Value;
                case "<": return a < Value;
                case "<=": return a <= Value;
                case "<>": return a != Value;
                default: return a == Value;
            }
        }
    }
}
