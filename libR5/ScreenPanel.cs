using System.Collections.Generic;
using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// The table of a screen menu: one row per MENUitem (the row's Tag), in menu order; the
    /// form paints the rows. The menu rules live here: levels start at 0 and go at most one
    /// deeper than the row above, and each item learns where the board's encoder takes it.
    /// </summary>
    public class ScreenPanel : DGV
    {
        /// <summary>True while the rows are refilled, so the form skips its selection handling.</summary>
        public bool dontHandleSelectionChange { get; set; }

        /// <summary>
        /// Adds an item of the type below the last selected item and its sub-items, at its level
        /// (at the end, top level, with nothing selected), and selects it alone.
        /// </summary>
        public void AddNode(MenuItemType t)
        {
            int at = Rows.Count;
            int level = 0;
            int last = -1;
            foreach (DataGridViewRow row in SelectedRows)
                if (row.Index > last) last = row.Index;
            if (last >= 0)
            {
                level = Item(last).level;
                at = last + 1;
                while (at < Rows.Count && Item(at).level > level) at++;
            }
            Rows.Insert(at, NewRow(new MENUitem { Type = t, level = level }));
            ClearSelection();
            Rows[at].Selected = true;
            DefineEncoderBehavior();
        }

        /// <summary>
        /// Sets the levels to the menu rules and, for every item, the rows the encoder goes to:
        /// turning moves among the item's siblings (the rows of its level under the same
        /// parent), clockwise to the next and counter-clockwise to the previous, wrapping at the
        /// ends; a press enters the item's first sub-item, or from an item without sub-items
        /// returns to its parent (a top-level item without sub-items stays).
        /// </summary>
        public void DefineEncoderBehavior()
        {
            int previous = -1;
            for (int r = 0; r < Rows.Count; r++)
            {
                MENUitem M = Item(r);
                if (M.level > previous + 1) M.level = previous + 1;
                if (M.level < 0) M.level = 0;
                previous = M.level;
            }
            for (int r = 0; r < Rows.Count; r++)
            {
                int level = Item(r).level;
                // the parent: the nearest row above with a lower level
                int parent = r - 1;
                while (parent >= 0 && Item(parent).level >= level) parent--;
                // the siblings: the rows of this level after the parent and before the next row
                // of a lower level
                List<int> siblings = new List<int>();
                for (int s = parent + 1; s < Rows.Count; s++)
                {
                    int l = Item(s).level;
                    if (l < level) break;
                    if (l == level) siblings.Add(s);
                }
                int k = siblings.IndexOf(r);
                MENUitem M = Item(r);
                M.CW = (byte)siblings[(k + 1) % siblings.Count];
                M.CCW = (byte)siblings[(k + siblings.Count - 1) % siblings.Count];
                if (r + 1 < Rows.Count && Item(r + 1).level > level)
                    M.click = (byte)(r + 1);
                else if (parent >= 0)
                    M.click = (byte)parent;
                else
                    M.click = (byte)r;
            }
        }

        /// <summary>Shows the items, none selected.</summary>
        public void Fill(List<MENUitem> items)
        {
            dontHandleSelectionChange = true;
            Rows.Clear();
            foreach (MENUitem M in items) Rows.Add(NewRow(M));
            ClearSelection();
            dontHandleSelectionChange = false;
            DefineEncoderBehavior();
        }

        private MENUitem Item(int row)
        {
            return (MENUitem)Rows[row].Tag;
        }

        private DataGridViewRow NewRow(MENUitem M)
        {
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(this);
            row.Tag = M;
            return row;
        }
    }
}
