/*
 * Single-member enum; YN is 0, the default of an unset field.
 */
namespace libR5
{
    public enum MBbuttons
    {
        YN,
    }
}
