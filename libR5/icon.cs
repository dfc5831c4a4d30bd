/*
 * Single-member enum; question is 0, the default of an unset field.
 */
namespace libR5
{
    public enum icon
    {
        question,
    }
}
