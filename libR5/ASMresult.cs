/*
 * Result codes for an execution step, as bit flags; OK|breakpoint combines to 17.
 */
using System;

namespace libR5
{
    [Flags]
    public enum ASMresult
    {
        no = 0,
        OK = 1,
        MUTEXfail = 2,
        error = 4,
        provider = 8,
        breakpoint = 16,
        end = 32,
        STACK_ERROR = 64,
        FINISH = 128,
        INTERRUPTED = 256,
        WATCH_STOP = 512,
    }
}
