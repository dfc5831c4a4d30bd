using System.ComponentModel;
using System.Linq;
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
    /// </summary>
    public class DGV : DataGridView
    {
        bool selecting = false;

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
    }
}
