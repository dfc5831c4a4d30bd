namespace libR5
{
    /// <summary>
    /// One token of a formula, as EPISODE parses it from its Text.
    /// </summary>
    public class Prim
    {
        public PrimKind kind { get; set; }
        /// <summary>
        /// The element brief for a name that is an element, else the token as typed: the name,
        /// the number, the word, the sign; "\n" for a line break.
        /// </summary>
        public string nominal { get; set; } = "";
        /// <summary>
        /// The token as it is shown when it is no element: "?" and the name for a past value.
        /// </summary>
        public string Text_nominal { get; set; } = "";
        /// <summary>
        /// Drawn before the element name: Separator.Before for the past value.
        /// </summary>
        public string TextPrefix { get; set; } = "";
        public ASM.Mnemonic mnemo { get; set; } = ASM.Mnemonic.NONE;
        /// <summary>
        /// The sign of an operation, the set mark or a bracket.
        /// </summary>
        public string operatorSign { get; set; } = "";
        /// <summary>
        /// A number in tenths: "23.5" gives 235.
        /// </summary>
        public int value { get; set; }
        public ASM.TimeAsm time { get; set; }
        /// <summary>
        /// The past value B of the element (Separator.Before before its name).
        /// </summary>
        public bool previous { get; set; }
        /// <summary>
        /// A minus before an operand: the negative of the operand.
        /// </summary>
        public bool unary { get; set; }
        /// <summary>
        /// The element the line sets (the name before ':').
        /// </summary>
        public bool isTarget { get; set; }
        /// <summary>
        /// Where the name starts in the episode's Text and how long it is there (without the
        /// sign before it).
        /// </summary>
        public int position { get; set; }
        public int length { get; set; }
        public PrimError error { get; set; } = new PrimError();

        public bool isOperator => kind == PrimKind.operation || kind == PrimKind.set || kind == PrimKind.open || kind == PrimKind.close;
        public bool IsSeparator => kind == PrimKind.lineBreak;
        public bool IsComparison => mnemo >= ASM.Mnemonic.EQ && mnemo <= ASM.Mnemonic.GE;
        /// <summary>
        /// A name that is an element of the project now.
        /// </summary>
        public bool HasRealElement => kind == PrimKind.name && PROJECT.Elements.ContainsKey(nominal);
        /// <summary>
        /// A value the expression reads: an element, a number, a clock word, INIT or the
        /// network sign.
        /// </summary>
        public bool IsOperand => kind == PrimKind.name || kind == PrimKind.number || kind == PrimKind.time
            || kind == PrimKind.init || kind == PrimKind.available;
    }
}
