/*
 * Pass kinds; NOT_SET is 0, so an unassigned PassType field reads NOT_SET.
 */
namespace libR5
{
    public enum PassType
    {
        NOT_SET,
        IF_binded,
        ELSE_IF,
        ELSE,
        IF_end,
    }
}
