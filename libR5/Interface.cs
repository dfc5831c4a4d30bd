/*
 * Single-member enum; YesNo is 0, the default of an unset field.
 */
namespace libR5
{
    public enum Interface
    {
        YesNo,
    }
}
