using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// The DataGridView all the form's tables share. It keeps, under Mono, the rules of WinForms'
    /// grid that the form rests on.
    /// Sorting: a SortCompare handler orders the rows (the elements table holds no cell values,
    /// every cell is painted from the project); Mono's Sort orders an unbound grid by its cell
    /// values and never raises SortCompare. Where a handler handles the comparisons, the rows are
    /// ranked through it, each rank is stored as the sorted column's cell value for the grid's own
    /// sort (which keeps the sorted column, order and glyph), and the values are put back after.
    /// Single selection: with MultiSelect off, Mono leaves the rows selected before when another
    /// row is selected. Here the others are deselected first and SelectionChanged is raised once,
    /// after.
    /// Mouse input: a press on a column header raises CellMouseDown with row -1, and the pointer on
    /// a column header CellMouseEnter/CellMouseLeave with row -1 (Mono raises neither), a header's leave
    /// before the enter of the cell the pointer moves onto. A press of
    /// another button than the left keeps the selection and the current cell (Mono moves both to
    /// the cell under the pointer); only the grid's CellMouseDown handlers may change them, and a
    /// header click of that button does not sort (Mono sorts on any button). A press on the
    /// current cell starts no edit in a grid whose EditMode is EditProgrammatically, and neither does
    /// a key (Mono starts one whatever the EditMode).
    /// Scrolling: Mono's FirstDisplayedScrollingRowIndex and FirstDisplayedCell only store what they are
    /// given (the view follows the scroll bar alone) and do not follow the user's scrolling; a row or
    /// cell set in code is scrolled to at the next paint, and the user's scrolling is stored back.
    /// Column layout: Mono sizes the Fill columns again only at a resize, not when a column is shown or
    /// hidden; they are sized again at the paint after such a change.
    /// In the same way a cell selected in code (CellSelect) leaves the other cells selected in Mono;
    /// they are deselected.
    /// Cell text: Mono's text cell draws no line that does not fit whole in the cell (WinForms clips
    /// it), and the top border of the first row, drawn when the column headers are hidden, takes the
    /// pixel an 18-pixel row's line needs; the cell is painted without it and the border drawn after.
    /// </summary>
    public class DGV : DataGridView
    {
        bool selecting = false;
        bool keep = false;
        bool typed = false;
        int header = -1;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            keep = e.Button != MouseButtons.Left && hit.Type == DataGridViewHitTestType.Cell;
            base.OnMouseDown(e);
            keep = false;
            if (hit.Type != DataGridViewHitTestType.ColumnHeader) return;
            Rectangle r = GetCellDisplayRectangle(hit.ColumnIndex, -1, false);
            Raise("CellMouseDownEvent", new DataGridViewCellMouseEventArgs(hit.ColumnIndex, -1, e.X - r.X, e.Y - r.Y, e));
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) base.OnColumnHeaderMouseClick(e);
            else Raise("ColumnHeaderMouseClickEvent", e);
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            bool kept = keep;
            keep = false;
            base.OnCellMouseDown(e);
            keep = kept;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            int column = hit.Type == DataGridViewHitTestType.ColumnHeader ? hit.ColumnIndex : -1;
            // a header left is left before the cell the pointer enters is entered, as in WinForms
            if (column != header) Hover(-1);
            base.OnMouseMove(e);
            Hover(column);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            Hover(-1);
        }

        void Hover(int column)
        {
            if (column == header) return;
            if (header >= 0) Raise("CellMouseLeaveEvent", new DataGridViewCellEventArgs(header, -1));
            header = column;
            if (header >= 0) Raise("CellMouseEnterEvent", new DataGridViewCellEventArgs(header, -1));
        }

        /// <summary>
        /// Mono's OnCellMouseDown/Enter/Leave look the cell up in row -1 and throw, so a header's
        /// event goes to the handlers from here, found under Mono's key. (WinForms names its keys
        /// otherwise, and raises the header's events itself.)
        /// </summary>
        void Raise(string key, System.EventArgs e)
        {
            FieldInfo f = typeof(DataGridView).GetField(key, BindingFlags.NonPublic | BindingFlags.Static);
            if (f != null) Events[f.GetValue(null)]?.DynamicInvoke(this, e);
        }

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            return keep || base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell,
                throughMouseClick && EditMode != DataGridViewEditMode.EditProgrammatically);
        }

        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            typed = EditMode == DataGridViewEditMode.EditProgrammatically;
            try { return base.ProcessKeyEventArgs(ref m); }
            finally { typed = false; }
        }

        public override bool BeginEdit(bool selectAll)
        {
            return !typed && base.BeginEdit(selectAll);
        }

        protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected)
        {
            if (!keep) base.SetSelectedCellCore(columnIndex, rowIndex, selected);
        }

        public override void Sort(DataGridViewColumn column, ListSortDirection direction)
        {
            int col = column.Index;
            var rows = Rows.Cast<DataGridViewRow>().ToList();
            var values = rows.Select(r => r.Cells[col].Value).ToList();
            bool handled = true;
            var order = Enumerable.Range(0, rows.Count).ToList();
            order.Sort((a, b) =>
            {
                var e = new DataGridViewSortCompareEventArgs(column, values[a], values[b], a, b);
                OnSortCompare(e);
                handled &= e.Handled;
                return e.SortResult;
            });
            if (handled) for (int i = 0; i < order.Count; i++) rows[order[i]].Cells[col].Value = i;
            base.Sort(column, direction);
            if (handled) for (int i = 0; i < rows.Count; i++) rows[i].Cells[col].Value = values[i];
        }

        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {
            if (keep) return;
            var others = !selected || MultiSelect || selecting ? null
                : SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index != rowIndex).ToList();
            if (others == null || others.Count == 0)
            {
                base.SetSelectedRowCore(rowIndex, selected);
                return;
            }
            selecting = true;
            foreach (DataGridViewRow row in others) base.SetSelectedRowCore(row.Index, false);
            base.SetSelectedRowCore(rowIndex, true);
            selecting = false;
            OnSelectionChanged(System.EventArgs.Empty);
        }

        protected override void OnSelectionChanged(System.EventArgs e)
        {
            if (!selecting) base.OnSelectionChanged(e);
        }

        // Mono's own members (none under .NET, whose grid needs no such help)
        static readonly FieldInfo firstRow = typeof(DataGridView).GetField("first_row_index", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly MethodInfo vScroll = typeof(DataGridView).GetMethod("OnVScrollBarScroll", BindingFlags.Instance | BindingFlags.NonPublic);
        int shownFirstRow = 0;
        DataGridViewCell shownFirstCell;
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
            if (FirstDisplayedCell != shownFirstCell && (shownFirstCell = FirstDisplayedCell) != null)
                FirstDisplayedScrollingRowIndex = shownFirstCell.RowIndex;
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

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex < 0 || e.ColumnIndex < 0 || e.AdvancedBorderStyle.Top != DataGridViewAdvancedCellBorderStyle.Single) return;
            e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            e.Paint(e.ClipBounds, e.PaintParts);
            using (Pen pen = new Pen(GridColor)) e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Top);
            e.Handled = true;
        }
    }
}
