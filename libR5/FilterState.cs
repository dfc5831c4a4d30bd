/*
 * Three filter states; OFF and displayAll equal No, displaySelect Positive, displayExclude
 * Negative.
 */
namespace libR5
{
    public enum FilterState
    {
        No,
        Positive,
        Negative,
        OFF = No,
        displayAll = No,
        displaySelect = Positive,
        displayExclude = Negative,
    }
}
