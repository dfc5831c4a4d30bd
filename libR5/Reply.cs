/*
 * Dialog replies; YES is an alias of Yes and compares equal to it.
 */
namespace libR5
{
    public enum Reply
    {
        None,
        Yes,
        No,
        Cancel,
        YES = Yes,
    }
}
