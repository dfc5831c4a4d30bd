using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// The form's grid. Under Mono it keeps what WinForms' DataGridView does and Mono's does not:
    /// Scrolling: Mono's FirstDisplayedScrollingRowIndex only stores the number (the view follows the
    /// scroll bar alone) and does not follow the user's scrolling; a number set in code is scrolled to
    /// at the next paint, and the user's scrolling is stored back.
    /// Column layout: Mono sizes the Fill columns again only at a resize, not when a column is shown or
    /// hidden; they are sized again at the paint after such a change.
    /// Single selection: with MultiSelect off, a cell selected in code leaves the others selected in Mono;
    /// they are deselected.
    /// </summary>
    public class DGV : DataGridView
    {
        // Mono's own members (none under .NET, whose grid needs no such help)
        static readonly FieldInfo firstRow = typeof(DataGridView).GetField("first_row_index", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly MethodInfo vScroll = typeof(DataGridView).GetMethod("OnVScrollBarScroll", BindingFlags.Instance | BindingFlags.NonPublic);
        int shownFirstRow = 0;
        string visibleColumns = "";

        protected override void OnPaint(PaintEventArgs e)
        {
            string columns = string.Join(",", Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
            if (columns != visibleColumns)
            {
                visibleColumns = columns;
                PerformLayout();
            }
            base.OnPaint(e);
            int first = FirstDisplayedScrollingRowIndex;
            if (vScroll == null || first == shownFirstRow || first < 0 || first >= Rows.Count) return;
            int offset = Rows.Cast<DataGridViewRow>().Take(first).Where(r => r.Visible).Sum(r => r.Height);
            VerticalScrollBar.Value = Math.Min(offset, VerticalScrollBar.Maximum);
            vScroll.Invoke(this, new object[] { VerticalScrollBar, new ScrollEventArgs(ScrollEventType.ThumbPosition, VerticalScrollBar.Value) });
            FirstDisplayedScrollingRowIndex = shownFirstRow = (int)firstRow.GetValue(this);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            if (firstRow != null) FirstDisplayedScrollingRowIndex = shownFirstRow = (int)firstRow.GetValue(this);
            base.OnScroll(e);
        }

        protected override void OnCellStateChanged(DataGridViewCellStateChangedEventArgs e)
        {
            if (!MultiSelect && SelectionMode == DataGridViewSelectionMode.CellSelect && e.Cell.Selected)
                foreach (DataGridViewCell cell in SelectedCells)
                    if (cell != e.Cell) cell.Selected = false;
            base.OnCellStateChanged(e);
        }
    }
}
