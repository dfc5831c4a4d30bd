namespace libR5
{
    /// <summary>
    /// What a primitive of a formula is.
    /// </summary>
    public enum PrimKind
    {
        // a name: an element (by brief or comment) or a name that is no element
        name,
        // a number, Prim.value in tenths
        number,
        // a clock word (ASM.TimeAsm), Prim.time
        time,
        // INIT: the first execution after the board is turned on
        init,
        // Separator.Available: the data of the local network are available
        available,
        // + - * / & | and the comparisons; a minus before an operand is unary
        operation,
        // ':' after the element to set
        set,
        open,
        close,
        // a line break: the formula goes on with its next line
        lineBreak,
        // Separator.Before with no name after it
        before,
        // a sign the language does not have
        unknown,
    }
}
