using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace base5
{
    /// <summary>
    /// A DataGridView that keeps, under Mono, two rules the form's tables rest on.
    /// Sorting: the elements table holds no cell values (every cell is painted from the project), so its
    /// order comes from SortCompare; Mono's Sort orders an unbound grid by its cell values and never
    /// raises SortCompare. The rows are first ranked through SortCompare and each rank is stored as the
    /// sorted column's cell value, then the grid's own sort keeps the sorted column, order and glyph.
    /// Single selection: with MultiSelect off, Mono leaves the rows selected before when another row is
    /// selected. Here the others are deselected first and SelectionChanged is raised once, after.
    /// </summary>
    public class MonoDataGridView : libR5.DGV
    {
        bool selecting = false;

        public override void Sort(DataGridViewColumn column, ListSortDirection direction)
        {
            int col = column.Index;
            var order = Enumerable.Range(0, Rows.Count).ToList();
            order.Sort((a, b) =>
            {
                var e = new DataGridViewSortCompareEventArgs(column, Rows[a].Cells[col].Value, Rows[b].Cells[col].Value, a, b);
                OnSortCompare(e);
                return e.SortResult;
            });
            for (int i = 0; i < order.Count; i++) Rows[order[i]].Cells[col].Value = i;
            base.Sort(column, direction);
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
