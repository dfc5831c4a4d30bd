using System.Collections.Generic;
using System.Drawing;

namespace libR5
{
    /// <summary>
    /// Back colour of a filter button for each filter state. The main form fills it at start-up;
    /// until then it holds the palette's filter colours, so buttons set up in the designer
    /// already have a colour for their state.
    /// </summary>
    public static class FilterColors
    {
        public static Dictionary<FilterState, Color> Items { get; set; } = new Dictionary<FilterState, Color>
        {
            { FilterState.No, Farbs.filter_backDefault },
            { FilterState.Positive, Farbs.filter_backSelect },
            { FilterState.Negative, Farbs.filter_backExclude },
        };
    }
}
