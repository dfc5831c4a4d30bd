/*
 * Two-choice enum; YesNo is 0, so any unset field reads as YesNo.
 */
namespace libR5
{
    public enum Buttons
    {
        YesNo,
        No,
    }
}
