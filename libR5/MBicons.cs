/*
 * Single-member enum; Q is 0, the default of an unset field.
 */
namespace libR5
{
    public enum MBicons
    {
        Q,
    }
}
