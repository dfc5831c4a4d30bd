/*
 * Two marker strings; as constants they are compiled into every assembly that uses them.
 */
namespace libR5
{
    public static class Separator
    {
        public const string Before = "?";
        public const string Available = "!";
    }
}
