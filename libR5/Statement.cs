using System.Collections.Generic;

namespace libR5
{
    /// <summary>
    /// One line of a formula, ready for the compiler: the element it sets (null for a condition or
    /// a line that sets nothing) and its expression in postfix order (operands first, then the
    /// operation that takes them: "V1 + 2 * V2" gives V1 2 V2 * +).
    /// </summary>
    public class Statement
    {
        public Prim target;
        public List<Prim> postfix = new List<Prim>();
    }
}
