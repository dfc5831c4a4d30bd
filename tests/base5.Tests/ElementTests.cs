/*
 * Tests of the element table on FormBoard. Each test starts a form on its own named project built
 * from the shared sample text, drives the form's private handlers by name through ProjectTestKit,
 * and then checks the static PROJECT.Elements, the windowElements grid, RequestSave and the
 * message of form.CurrentChrone. Elements live in the shared PROJECT collections, so assertions
 * read those collections and not the form. Every test finishes the form and deletes its projects
 * in a finally block, so a failed assertion leaves no project behind for the next test. ChooseKind
 * and SelectRows build the menu click and the row selection that the add, delete and move handlers
 * read.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using libR5;
using Xunit;
using static base5.Tests.ProjectTestKit;

namespace base5.Tests
{
    // The element jobs: add of the chosen kind, delete, comment and unit, change of kind, move to
    // another board, the table views, a constant's value and limits.
    public class ElementTests
    {
        /// <summary>
        /// Builds a one-item context menu whose text and Tag are both the kind name and hands its
        /// click to the kind filter handler. The add button handler then creates that kind, as
        /// AddElementOfTheChosenKind shows with "constant" and "OUT_digit".
        /// </summary>
        static void ChooseKind(FormBoard form, string kind)
        {
            var menu = new ContextMenuStrip();
            ToolStripItem item = menu.Items.Add(kind);
            // The kind is set both as the item text and as its Tag, so the handler finds it in
            // either place.
            item.Tag = kind;
            Invoke(form, "elementKindFilter_ItemClicked", menu, new ToolStripItemClickedEventArgs(item));
        }

        /// <summary>
        /// Marks as selected exactly the rows whose Tag, the element brief, is among the given
        /// ones. Briefs with no row are ignored without error.
        /// </summary>
        static void SelectRows(FormBoard form, params string[] briefs)
        {
            var grid = Get<DataGridView>(form, "windowElements");
            // Rows the form selected on its own, such as a newly added element, are cleared first
            // so they cannot join the chosen set.
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                if (briefs.Contains((string)row.Tag)) row.Selected = true;
        }

        [Fact]
        public void AddElementOfTheChosenKind()
        {
            // The sample project holds K1, R1 and V1, as the delete and view tests show.
            FormBoard form = StartWith("i3add", SampleText);
            try
            {
                ChooseKind(form, "constant");
                Invoke(form, "button_addElement_Click", form, EventArgs.Empty);
                ChooseKind(form, "OUT_digit");
                Invoke(form, "button_addElement_Click", form, EventArgs.Empty);
                ELEMENT K2 = PROJECT.Elements["K2"];
                // The new constant gets the next free number, K2, because K1 already exists. Its
                // comment starts out equal to its brief, and it is placed on board 0.
                Assert.Equal(new object[] { KIND.constant, "K2", 0 }, new object[] { K2.Type, K2.comment, K2.Device });
                Assert.Equal(KIND.OUT_digit, PROJECT.Elements["R2"].Type);
                var grid = Get<DataGridView>(form, "windowElements");
                // The three sample elements plus the two added ones give 5 rows.
                Assert.Equal(5, grid.Rows.Count);
                // After an add, only the newest element's row is selected.
                Assert.Equal("R2", (string)grid.SelectedRows[0].Tag);
                // past the table's height the new row is scrolled into view
                for (int i = 0; i < 30; i++) Invoke(form, "button_addElement_Click", form, EventArgs.Empty);
                // The pump lets the grid lay out and scroll before its row rectangles are
                // measured.
                FormRunner.Pump(100);
                // A bottom edge between 1 and the client height means the last row is at least
                // partly on screen; a row that is not shown gives an empty rectangle, and its
                // bottom of 0 fails the check.
                Assert.InRange(grid.GetRowDisplayRectangle(grid.Rows.Count - 1, false).Bottom, 1, grid.ClientSize.Height);
                // Adding elements must mark the project as needing a save.
                Assert.True(form.RequestSave);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3add");
            }
        }

        [Fact]
        public void TheAddButtonShowsItsTipWhenThePointerRestsOnIt()
        {
            FormBoard form = StartWith("i3tip", SampleText);
            try
            {
                // the status timer gives the button its tip anew every 20 ms; tips show in the active
                // window, which the X focus makes the form
                var button = Get<Control>(form, "button_addElement");
                // Types no keys at all; this only brings the focus to the form before the pointer
                // rests on the button.
                Type(form, "");
                // The pointer rests for 2500 ms, far longer than the 20 ms timer period, so the
                // tip has been set and shown before the check.
                Hover(button, 2500);
                var tip = Get<ToolTip>(form, "toolTip1");
                // The tooltip's private window is read to see whether a tip is actually on screen,
                // which the ToolTip API does not report.
                Control window = Get<Control>(tip, "tooltip_window");
                Assert.True(window.Visible);
                // The shown text must be the tip the button carries at that moment.
                Assert.Equal(tip.GetToolTip(button), window.Text);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3tip");
            }
        }

        [Fact]
        public void DeleteSelectedElements()
        {
            FormBoard form = StartWith("i3del", SampleText);
            try
            {
                // Two of the three sample elements are selected, so one row must remain and the
                // message must count 2.
                SelectRows(form, "V1", "R1");
                Invoke(form, "button_deleteElement_Click", form, EventArgs.Empty);
                Assert.Equal(new[] { "K1" }, PROJECT.Elements.Keys);
                Assert.Equal(1, Get<DataGridView>(form, "windowElements").Rows.Count);
                Assert.Equal("elements deleted: 2", form.CurrentChrone.Message);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3del");
            }
        }

        // Double click on the cell, type, Return: the form stores what its checks allow.
        static void EditCell(FormBoard form, string brief, string column, string text)
        {
            // Opens the cell editor the way a user would, sets its text and commits with Return. A
            // rejected text leaves the element unchanged, which the tests read as the check
            // refusing it.
            var grid = Get<DataGridView>(form, "windowElements");
            // First throws if no row carries the brief, so a wrong brief fails the test at this
            // point.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Tag == brief);
            // Menus left open by earlier steps are closed so that the Return typed below reaches
            // the cell editor.
            CloseMenus();
            // The current cell is set before the double click so that the editor opens on this
            // cell.
            grid.CurrentCell = row.Cells[column];
            Invoke(form, "windowElements_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, row.Index));
            // EditingControl is null if the double click did not start editing; setting its text
            // then throws and fails the test.
            Control box = grid.EditingControl;
            box.Text = text;
            Type(form, "\r");
        }

        [Fact]
        public void EditCommentAndUnitWithTheirChecks()
        {
            FormBoard form = StartWith("i3edit", SampleText);
            ELEMENT V1 = PROJECT.Elements["V1"];
            try
            {
                // "pressure" is accepted and marks the project for saving.
                EditCell(form, "V1", "comment", "pressure");
                Assert.Equal("pressure", V1.comment);
                Assert.True(form.RequestSave);
                // Storing the same comment again leaves it as it is.
                EditCell(form, "V1", "comment", "pressure");
                Assert.Equal("pressure", V1.comment);
                EditCell(form, "V1", "comment", "limit");
                // Neither "limit" nor "2x" may replace the comment: the single assertion after
                // both edits proves that each was refused.
                EditCell(form, "V1", "comment", "2x");
                Assert.Equal("pressure", V1.comment);

                // Units accept "m/s" and a non-ASCII "°C", but "a b" with a space is refused and
                // the previous unit stays.
                EditCell(form, "V1", "unit", "m/s");
                Assert.Equal("m/s", V1.UnitSign);
                EditCell(form, "V1", "unit", "°C");
                Assert.Equal("°C", V1.UnitSign);
                EditCell(form, "V1", "unit", "a b");
                Assert.Equal("°C", V1.UnitSign);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3edit");
            }
        }

        [Fact]
        public void ChangeKindRenamesTheReferencesInEveryScenario()
        {
            FormBoard form = StartWith("i3kind", SampleText);
            try
            {
                // The kind name and the brief are passed as one string array, the single argument
                // of TransformElementType.
                Invoke(form, "TransformElementType", new object[] { new[] { "constant", "V1" } });
                Assert.False(PROJECT.Elements.ContainsKey("V1"));
                // V1 becomes a constant and is renamed K2, the next free constant number because
                // K1 exists.
                Assert.Equal(KIND.constant, PROJECT.Elements["K2"].Type);
                // The reference in board 2's first episode is rewritten from V1 to the new brief.
                Assert.Equal("R1 = K2", PROJECT.Devices[2].Scenario.Episodes[0].Text);
                Assert.Equal("renamed: V1 -> K2", form.CurrentChrone.Message);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3kind");
            }
        }

        [Fact]
        public void MoveSelectedElementsToAnotherBoard()
        {
            FormBoard form = StartWith("i3move", SampleText);
            try
            {
                // Only V1 and K1 are selected, so R1 must stay on its board.
                SelectRows(form, "V1", "K1");
                var menu = new ToolStripMenuItem();
                ToolStripItem item = menu.DropDownItems.Add("device #5");
                // The item's Tag carries the target board number, 5; its text is only a label.
                item.Tag = 5;
                Invoke(form, "MoveSelectedAt_DropDownItemClicked", menu, new ToolStripItemClickedEventArgs(item));
                Assert.Equal(5, PROJECT.Elements["V1"].Device);
                Assert.Equal(5, PROJECT.Elements["K1"].Device);
                // R1 was not selected and stays on board 2.
                Assert.Equal(2, PROJECT.Elements["R1"].Device);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3move");
            }
        }

        [Fact]
        public void TableViewsNamesAndColumns()
        {
            FormBoard form = StartWith("i3view", SampleText);
            var grid = Get<DataGridView>(form, "windowElements");
            // Reads the grid order as the comma-joined row tags, for example "K1,R1,V1".
            Func<string> order = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Tag));
            try
            {
                // sorted by kind (the icon column) when filled, by board after a click on the "dev" header
                Assert.Equal("K1,R1,V1", order());
                // Row -1 addresses the column header, so this is a left click on the "devnum"
                // header. It resorts the rows, and V1 must then come first.
                Invoke(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(grid.Columns["devnum"].Index, -1, 5, 5, Click(MouseButtons.Left)));
                Assert.Equal("V1", order().Substring(0, 2));
                // a right click on the comment header opens the view menu and does not sort
                FormRunner.MouseAt(grid, grid.Columns["comment"].Index, -1, MouseButtons.Right);
                FormRunner.MouseAt(grid, grid.Columns["comment"].Index, -1, MouseButtons.Right, "OnMouseClick");
                Assert.Equal("V1", order().Substring(0, 2));
                var menu = Get<ContextMenuStrip>(form, "ETableMenu");
                // Menu item 0 switches the names to comments, so V1 reads as its comment "speed";
                // item 1 switches back to briefs.
                Invoke(form, "selectElementTableView_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[0]));
                Assert.Equal("speed", PROJECT.GetElementNameText_briefORcomment("V1"));
                Invoke(form, "selectElementTableView_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[1]));
                Assert.Equal("V1", PROJECT.GetElementNameText_briefORcomment("V1"));

                // Item 4 of the view menu is the column visibility submenu; its items are found by
                // their Tag, the column name.
                var visibility = (ToolStripMenuItem)menu.Items[4];
                ToolStripItem unit = visibility.DropDownItems.Cast<ToolStripItem>().First(i => (string)i.Tag == "unit");
                Invoke(form, "Visibility_DropDownItemClicked", visibility, new ToolStripItemClickedEventArgs(unit));
                // The pump lets the column change reach the grid before it is checked.
                FormRunner.Pump(60);
                Assert.False(grid.Columns["unit"].Visible);
                Invoke(form, "toolStripMenuItem_saveRequest_Click", form, EventArgs.Empty);
                // The saved setting is a bit mask with one bit per hidden column index. With only
                // "unit" hidden the value is 1 << index, so with "unit" at index 3 it would read
                // 8.
                Assert.Equal(1 << grid.Columns["unit"].Index, int.Parse(OP.getParameterFromGeneralConfigFile("eColumnsHide:")));
                // A second click on the same item shows the column again.
                Invoke(form, "Visibility_DropDownItemClicked", visibility, new ToolStripItemClickedEventArgs(unit));
                FormRunner.Pump(60);
                Assert.True(grid.Columns["unit"].Visible);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3view");
            }
        }

        [Fact]
        public void ConstantValueAndLimitsInFormSetK()
        {
            FormBoard form = StartWith("i3setk", SampleText);
            ELEMENT K1 = PROJECT.Elements["K1"];
            // The element name is set on the form before FormSetK opens, alongside the element
            // passed to the constructor.
            form.adjustedPortElementName = "K1";
            var setk = new FormSetK(form, K1, Point.Empty);
            setk.Show();
            try
            {
                var value = Get<EditBox>(setk, "K_value");
                // A left double click puts the value box into editing before text is typed.
                Invoke(value, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0));
                value.Text = "12.5";
                Invoke(value, "OnKeyPress", new KeyPressEventArgs('\r'));
                // The stored value is ten times the typed number: 12.5 is kept as 125.
                Assert.Equal(125, K1.K_value);
                Assert.Equal("constant changed: K1", form.CurrentChrone.Message);

                value.Text = "250";
                Invoke(value, "OnKeyPress", new KeyPressEventArgs('\r'));
                // 250 is beyond the allowed range, so the box shows the limit 100 and the value
                // stores 1000, again ten times the shown number.
                Assert.Equal(1000, K1.K_value);
                Assert.Equal("100", value.Text);
            }
            finally
            {
                // The settings window is closed before the board form so that both are gone before
                // the projects are deleted.
                setk.Close();
                Finish(form);
                DeleteProjects("i3setk");
            }
        }
    }
}
