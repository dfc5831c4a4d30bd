using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace base5
{
    /// <summary>
    /// The elements table holds no cell values (every cell is painted from the project), so its order
    /// comes from SortCompare. Mono's DataGridView.Sort orders an unbound grid by its cell values and
    /// never raises SortCompare: here the rows are first ranked through SortCompare and each rank is
    /// stored as the sorted column's cell value, then the grid's own sort keeps the sorted column, the
    /// order and the header glyph.
    /// </summary>
    public class SortCompareGrid : DataGridView
    {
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
    }
}
