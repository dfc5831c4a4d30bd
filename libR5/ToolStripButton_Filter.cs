using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// A filter button of the filter bar. Its state (no filter, select, exclude) is shown by its
    /// back colour, taken from FilterColors.Items whenever the state is set.
    /// </summary>
    public class ToolStripButton_Filter : ToolStripButton
    {
        private FilterState _state = FilterState.No;

        public FilterState state
        {
            get { return _state; }
            set
            {
                _state = value;
                BackColor = FilterColors.Items[value];
            }
        }
    }
}
