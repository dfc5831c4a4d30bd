/*
 * Paints and edits the scenario tables, two grids (dgv_scenario and dgv_scenario2) that show the
 * same list of episodes row by row, with asm rows shown between formula rows in debug mode. Cell
 * painting draws each column by hand, picking colours from the row's EpisodeDescriptor, its
 * episode and the debug state. Insert and move operations change CurrentScenario.Episodes first,
 * then mirror the same row change in both grids and store a history event. The
 * dontHandleScenarioSelectionChange flag is raised around every programmatic selection change so
 * the selection handlers skip their work. Context menus drive copy, cut, delete, templates and
 * formula highlight settings.
 */
using libR5;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace base5
{
    public partial class FormBoard : eForm
    {
        #region - - -   E P I S O D E S   E D I T O R  - - - - - - - - - -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -  -

        /// <summary>
        /// Draws one cell of a scenario grid. The background priority is selection, then episode
        /// error, then asm row. Each column goes to one of the MakeString helpers, which set
        /// e.Handled. A header cell (RowIndex -1), and a formula cell in edit mode, are left to the
        /// grid's default painting.
        /// </summary>
        private void dgv_scenario_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            var dgv = (DataGridView)sender;
            if (e.RowIndex == -1) return;
            var cell = dgv_scenario[e.ColumnIndex, e.RowIndex];
            var row = dgv.Rows[e.RowIndex];
            var desc = (EpisodeDescriptor)row.Tag;

            var Ep = EpisodeFromDgvRow(e.RowIndex);

            bool isASM      = desc.rowtype == EpisodeRowType.asm;
            bool isFormula  = desc.rowtype == EpisodeRowType.formula;

            var fn = Farbs.episode_foreDefault;
            var bn = Farbs.episode_backDefault;
            Font f = dgv_scenario.DefaultCellStyle.Font;

            // default values
            if (e.State.HasFlag(DataGridViewElementStates.Selected)) bn = Farbs.episode_backSelection;
            else if (Ep != null && Ep.Error) bn = Farbs.episode_errorBack;
            else if (isASM) bn = Farbs.debugAsm;

            string s = "";
            if (e.ColumnIndex == dgv_scenario.Columns["line"].Index)
            {
                // Only non-asm rows get a number: the episode's position in the scenario, padded
                // to four digits, so position 7 shows as "0007".
                if (!isASM) s = CurrentScenario.Episodes.IndexOf(desc.episode).ToString("D4");

                MakeStringEpisode(dgv, e, s, fn, bn, f);
            }
            else if (e.ColumnIndex == dgv_scenario.Columns["asmnum"].Index)
            {
                if (isASM)
                {
                    s = desc.asmnum.ToString();
                    // A breakpoint on this row's asm instruction overrides the background,
                    // selection included, in the asmnum column.
                    if (GetASMfromRowNumber(e.RowIndex).breakpoint) bn = Farbs.debugBreakpoint;
                }

                MakeStringEpisode(dgv, e, s, fn, bn, f);
            }
            else if (e.ColumnIndex == dgv_scenario.Columns["pass"].Index)
            {
                if (isFormula)
                {
                    // Inside the range showPassesBegin..showPassesEnd the pass cells get a grey
                    // background, and only episodes no deeper than the range's first episode keep
                    // their mark. For example, with the first episode at level 1, a level 2
                    // episode inside the range shows an empty pass cell.
                    s = PROJECT.PassAttr[Ep.Pass].mark;

                    int ln = CurrentScenario.Episodes.IndexOf(Ep);
                    if (ln >= showPassesBegin && ln <= showPassesEnd)
                    { bn = Color.Gainsboro; }
                    if (ln >= showPassesBegin && ln <= showPassesEnd)
                    { if (Ep.level > CurrentScenario.Episodes[showPassesBegin].level) s = ""; }

                    if (Ep.passError != "") fn = Color.Red;
                }

                MakeStringEpisode(dgv, e, s, fn, bn, f);
            }
            else if (e.ColumnIndex == dgv_scenario.Columns["formula"].Index)
            {
                // While the formula cell is being edited nothing is drawn here and e.Handled stays
                // false, so the editing control shows through.
                if (!cell.IsInEditMode)
                { 
                    if (isASM) MakeStringEpisodeASM(e); 

                    else if (!Ep.IsComment) MakeStringEpisodeFormula(dgv, e, Ep);

                    else
                    {
                        // A comment row that is open in the editor gets the active editor
                        // background. This colour only applies to comments here, because formula
                        // rows pick their background in MakeStringEpisodeFormula.
                        if (editorActive && e.RowIndex == editedEpisodePosition) bn = Farbs.editor_backActive;
                        MakeStringEpisode(dgv, e, Ep.Text, Farbs.episode_CommentFore, bn, fontComments); // handles e
                    }
                }
            }
        }

        /// <summary>
        /// Draws the formula cell of an asm row as the mnemonic plus an operand column. Jump
        /// instructions get their mnemonic in maroon, and an operand that TextSecondOperator
        /// reports as an error is drawn in red.
        /// </summary>
        private void MakeStringEpisodeASM(DataGridViewCellPaintingEventArgs e)
        {
            var row = dgv_scenario.Rows[e.RowIndex];
            ASM asm = GetASMfromRowNumber(e.RowIndex);

            // Inner text area, inset one pixel at the top left and three at the bottom right of
            // the cell, leaving room for the grid lines drawn below.
            var r = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
            int height = r.Height;
            var gr = e.Graphics;

            Color back;
            // A selected row takes the column's selection colour. Otherwise a lighted instruction
            // gets the passed colour, and any other gets the plain asm colour.
            if (dgv_scenario.Rows[e.RowIndex].Selected)
            {
                back = dgv_scenario.Columns[e.ColumnIndex].DefaultCellStyle.SelectionBackColor;
            }
            else if (asm.lighted) back = Farbs.debugPassedBack;
            else back = Farbs.debugAsm;

            Pen pen = new Pen(dgv_scenario.GridColor);
            Font f = new Font(dgv_scenario.DefaultCellStyle.Font, FontStyle.Italic);
            SolidBrush ftext;
            SolidBrush fPO = new SolidBrush(Color.Black);
            if (!asm.IsJump) ftext = new SolidBrush(Color.Black);
            else ftext = new SolidBrush(Color.Maroon);
            PointF pm = new PointF(r.X + 2, r.Y + (height - f.Height) / 2);

            gr.FillRectangle(new SolidBrush(back), e.CellBounds);

            // рамка
            e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            // Only the bottom and right borders are drawn, so each cell has a single divider
            // toward its neighbours.
            e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

            // pointer
            var desc = (EpisodeDescriptor)row.Tag;
            // The current instruction is the row whose asm number equals PC, and it is only marked
            // while the device is not playing the scenario. Its inner area is filled over the
            // background.
            bool isPointer = !CurrentDevice.PlayScenario && PC == desc.asmnum;
            if (isPointer)
                gr.FillRectangle(new SolidBrush(Farbs.debugPC), r);

            gr.DrawString(asm.mnemo.ToString(), f, ftext, pm);
            bool error;
            // The pointer flag and wStack go to TextSecondOperator, so the operand text of the
            // current instruction can differ from that of the other rows.
            string s = asm.TextSecondOperator(isPointer, wStack, out error);
            if (error) fPO = new SolidBrush(Color.Red);

            // The operand column is placed from the longest mnemonic, scaled by the font size, so
            // every operand starts at the same x in every asm row of the formula cell.
            PointF p2 = new PointF(r.X + (mnemoLengthMax + 4) * f.Size, pm.Y);
            // For example, with mnemoLengthMax 5 and a 9 pt font, operands start 81 units right of
            // r.X.
            gr.DrawString(s, f, fPO, p2);

            e.Handled = true;
        }
        /// <summary>
        /// Draws a formula row's primitives left to right, with the indentation given by the
        /// episode's level. Elements whose row is selected are drawn bold. Primitives with an error
        /// are drawn red. Element kinds switched on in formulaHighlights get a coloured box behind
        /// them.
        /// </summary>
        private void MakeStringEpisodeFormula(DataGridView dgv, DataGridViewCellPaintingEventArgs e, EPISODE Ep)
        {
            var r = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
            var gr = e.Graphics;
            Pen pen = new Pen(dgv.GridColor);
            SolidBrush forecolormain = new SolidBrush(Color.Black);
            SolidBrush forecolorError = new SolidBrush(Color.Red);
            SolidBrush gridBrush = new SolidBrush(dgv.GridColor);

            Font defaultFont = dgv.DefaultCellStyle.Font;
            Font f = new Font(defaultFont, FontStyle.Bold);

            Color back;
            if (dgv.Rows[e.RowIndex].Selected)
                { back = Farbs.episode_backSelection; }
            else
            {
                if (Ep.Error) back = Farbs.episode_errorBack;
                else back = Farbs.episode_backDefault;
            }
            // The active editor colour overrides selection and error for the row being edited.
            if (editorActive && e.RowIndex == editedEpisodePosition) back = Farbs.editor_backActive;
            gr.FillRectangle(new SolidBrush(back), e.CellBounds);

            // рамка
            e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

            // The indent step is the width of five spaces in the default font. After the loop, m
            // is the total indent: level 3 gives m = 3 steps, with guide lines at 1 and 2 steps
            // (none at the left edge).
            var indentString = "     ";
            int indentLength = TextRenderer.MeasureText(indentString, defaultFont).Width;
            int m = 0;
            for (int i = 0; i < Ep.level; i++)
            {
                if (i > 0)
                    gr.DrawLine(new Pen(gridBrush), r.X + m, r.Y, r.X + m, r.Y + r.Height);
                m += indentLength;
            }
            // After the indent loop, m is reused as the width of the previous primitive. Adding it
            // to X before each drawing places the primitives side by side. The first primitive is
            // shifted by the whole indent instead.
            int delta = r.X + 2;
            var pointClearFormula = new PointF(delta, r.Y);
            List<Prim> A = Ep.primitives;
            for (int i = 0; i < A.Count; i++)
            {
                var O = A[i];
                Font font = defaultFont;
                if (O.HasRealElement && PROJECT.Elements[O.nominal].selectedRow) font = f;
                Brush fo;
                if (!O.error.Absent) fo = forecolorError; else fo = forecolormain;
                string text;
                // Operators show their sign. Real elements show their prefix plus the element's
                // brief name or comment. Anything else shows its nominal text.
                if (O.isOperator) text = O.operatorSign;
                else if (O.HasRealElement)
                {
                    text = O.TextPrefix + PROJECT.GetElementNameText_briefORcomment(O.nominal);
                }
                else text = O.Text_nominal;
                // A line-break separator starts a new text line one font height lower, back at the
                // left edge plus two pixels, without the level indent.
                if (O.IsSeparator && O.nominal == "\n")
                {
                    pointClearFormula = new PointF(delta, pointClearFormula.Y + defaultFont.Height);
                }
                else
                    pointClearFormula.X += m;

                m = (int)gr.MeasureString(text, font).Width;
                // The highlight box covers the text's measured width and one default-font line,
                // and it is filled before the text so the text stays on top.
                if(PROJECT.Elements.ContainsKey(O.nominal))
                {
                    ELEMENT element = PROJECT.Elements[O.nominal];
                    Rectangle rect = new Rectangle(
                        (int)pointClearFormula.X, (int)pointClearFormula.Y, m, defaultFont.Height);
                    if (formulaHighlights[element.Type]) 
                    {
                        if (element.IsPortOutput)
                            gr.FillRectangle(new SolidBrush(Farbs.episode_portOutput), rect);
                        else
                            gr.FillRectangle(new SolidBrush(Farbs.episode_portInput), rect);
                    }
                    if (element.selectedRow) font = f;
                }
                gr.DrawString(text, font, fo, pointClearFormula);
            }
            e.Handled = true;
        }
        /// <summary>
        /// Draws plain text in a cell, vertically centred in the inner area, with the given colours
        /// and font. It also keeps the row height in step with the episode's comment text.
        /// </summary>
        private void MakeStringEpisode(
            DataGridView dgv, DataGridViewCellPaintingEventArgs e, string text, Color forecolor, Color backcolor, Font font)
        {
            var row = dgv.Rows[e.RowIndex];
            EPISODE Ep = EpisodeFromDgvRow(e.RowIndex);

            var gr = e.Graphics;
            var size = gr.MeasureString(text, font);
            // The row grows to fit a comment's text taller than the template, and otherwise falls
            // back to the template height, so a row that was enlarged shrinks again once its text
            // gets shorter. Every cell of the row sets that same height, or the cells would undo
            // each other's height on every paint.
            var tall = Ep.IsComment ? gr.MeasureString(Ep.Text, fontComments) : size;
            if (tall.Height > dgv.RowTemplate.Height) row.Height = (int)tall.Height;
            else row.Height = dgv.RowTemplate.Height;

            var r = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
            Pen pen = new Pen(dgv.GridColor);
            PointF p = new PointF(r.X, r.Y + (r.Height - size.Height) / 2);
            gr.FillRectangle(new SolidBrush(backcolor), e.CellBounds);

            // рамка
            e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            // Comment rows get no right divider in any column drawn here, only the bottom line.
            if(!Ep.IsComment)
                e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

            gr.DrawString(text, font, new SolidBrush(forecolor), p.X, p.Y);

            e.Handled = true;
        }
        /// <summary>
        /// Inserts the default episode text "0" and plays the confirmation sound.
        /// </summary>
        private void InsertNewEpisode()
        {
            InsertNewEpisode("0");
            Sound.Ok();
        }
        /// <summary>
        /// Inserts one episode just below the last selected row of the active table. It inserts at
        /// the top when the table is empty or nothing is selected. The scenario list and both grids
        /// get the new entry at the same index, so row i keeps describing episode i.
        /// </summary>
        private void InsertNewEpisode(string text)
        {
            var dgv = activeScenarioTable;
            int insertPointRow = 0;
            if (dgv.Rows.Count > 0)
            {
                // DefineSelectionBounds updates the shared fields minSelectedF, maxSelectedF and
                // selectionIsSequential, which the later code reads.
                DefineSelectionBounds(dgv, out minSelectedF, out maxSelectedF, out selectionIsSequential);
                insertPointRow = maxSelectedF + 1;
                if (dgv.Rows.Count == 0 || dgv.SelectedRows.Count == 0)
                    insertPointRow = 0;
            }
            else
                insertPointRow = 0;

            CurrentScenario.Episodes.Insert(insertPointRow, new EPISODE(text));
            // The row inserts can fire selection changes in either grid, and the raised flag keeps
            // those handlers from running their work.
            dontHandleScenarioSelectionChange = true;
            foreach (DataGridView g in new[] { dgv_scenario, dgv_scenario2 })
            {
                g.Rows.Insert(insertPointRow, 1);
                g.Rows[insertPointRow].Tag = new EpisodeDescriptor(EpisodeRowType.formula, CurrentScenario.Episodes[insertPointRow]);
            }
            dontHandleScenarioSelectionChange = false;

            dontHandleScenarioSelectionChange = true;
            dgv.ClearSelection();
            dontHandleScenarioSelectionChange = false;
            // This last selection is made with the flag lowered, so the selection handler runs
            // normally for the new row.
            dgv.Rows[insertPointRow].Selected = true;

            StoreCurrentEvent(MessageType.AddEpisodes, 1);
        }
        /// <summary>
        /// Moves a contiguous selection up by one row and refuses with a fail sound when the
        /// selection has gaps or already starts at the top. For example, with rows 3..5 selected it
        /// calls MoveSelectedRowsModifyScenario(2, 5, 2).
        /// </summary>
        private void MoveEpisodesUp()
        {
            var dgv = activeScenarioTable;
            DefineSelectionBounds(dgv, out minSelectedF, out maxSelectedF, out selectionIsSequential);
            if (!selectionIsSequential || minSelectedF == 0)
            {
                Sound.Fail();
                return;
            }
            MoveSelectedRowsModifyScenario(minSelectedF - 1, maxSelectedF, minSelectedF - 1);
        }
        /// <summary>
        /// The mirror of MoveEpisodesUp. For example, with rows 3..5 selected it calls
        /// MoveSelectedRowsModifyScenario(6, 3, 4), and it refuses at the bottom row or on a
        /// selection with gaps.
        /// </summary>
        private void MoveEpisodesDown()
        {
            var dgv = activeScenarioTable;
            DefineSelectionBounds(dgv, out minSelectedF, out maxSelectedF, out selectionIsSequential);
            if (!selectionIsSequential || maxSelectedF == dgv.Rows.Count - 1)
            {
                Sound.Fail();
                return;
            }
            MoveSelectedRowsModifyScenario(maxSelectedF + 1, minSelectedF, minSelectedF + 1);
        }
        /// <summary>
        /// Moves a block by relocating the single episode next to it: removing delpos and inserting
        /// it at inspos moves the block the other way. For example, up with 3..5 selected removes
        /// 2, and 3..5 become 2..4, and old 2 is reinserted at 5. Then count rows from selpos are
        /// reselected.
        /// </summary>
        private void MoveSelectedRowsModifyScenario(int delpos, int inspos, int selpos)
        {
            int count = activeScenarioTable.SelectedRows.Count;
            dontHandleScenarioSelectionChange = true;
            // The moved episode is rebuilt from its file text rather than reinserted as the same
            // object. Both grids get a fresh descriptor pointing at the rebuilt episode.
            string text = CurrentScenario.Episodes[delpos].TextForFile;
            CurrentScenario.Episodes.RemoveAt(delpos);
            CurrentScenario.Episodes.Insert(inspos, new EPISODE(text));
            foreach (DataGridView g in new[] { dgv_scenario, dgv_scenario2 })
            {
                g.Rows.RemoveAt(delpos);
                g.Rows.Insert(inspos, 1);
                g.Rows[inspos].Tag = new EpisodeDescriptor(EpisodeRowType.formula, CurrentScenario.Episodes[inspos]);
            }
            activeScenarioTable.ClearSelection();
            for (int i = 0; i < count; i++)
                activeScenarioTable.Rows[selpos + i].Selected = true;
            dontHandleScenarioSelectionChange = false;
            StoreCurrentEvent(MessageType.Action_MoveSelection, count);
        }
        /// <summary>
        /// Handles selection changes in the main grid. The selection bounds are refreshed before
        /// the guard, so they stay current even during programmatic changes. A user selection here
        /// makes this grid the active table and clears the second grid's selection.
        /// </summary>
        private void dgv_scenario_SelectionChanged(object sender, EventArgs e)
        {
            DefineSelectionBounds(
                         dgv_scenario, out minSelectedF, out maxSelectedF, out selectionIsSequential);

            if (dontHandleScenarioSelectionChange) return;

            activeScenarioTable = (DataGridView)sender;

            dontHandleScenarioSelectionChange = true;
            dgv_scenario2.ClearSelection();
            dontHandleScenarioSelectionChange = false;

            // Эпизоды
            if (Dmode == Design.Create)
            {
                // In create mode with the editor open, the newly selected episode is loaded into
                // the editor windows.
                if (editorActive)
                {
                    ExtractCurrentEpisodeToEditorWindows();
                }
            }
            // ASM
            if (Dmode == Design.Debug)
            {
                // In debug mode a single selected non-asm row also selects the first asm row below
                // it (for a comment, that of the next formula), which then comes first in
                // SelectedRows; with none below, nothing more is selected.
                if (dgv_scenario.SelectedRows.Count == 1)
                {
                    var desc = (EpisodeDescriptor)dgv_scenario.SelectedRows[0].Tag;
                    if (!(desc.rowtype == EpisodeRowType.asm))
                    {
                        dontHandleScenarioSelectionChange = true;
                        GetASMnumberFromSelectedRow_correctSelection();
                        dontHandleScenarioSelectionChange = false;
                    }
                }
            }
        }
        /// <summary>
        /// Handles selection changes in the second grid. The bounds are still taken from
        /// dgv_scenario. The main grid's selection is cleared unless the editor is active.
        /// </summary>
        private void dgv_scenario2_SelectionChanged(object sender, EventArgs e)
        {
            DefineSelectionBounds(
                        dgv_scenario, out minSelectedF, out maxSelectedF, out selectionIsSequential);

            if (dontHandleScenarioSelectionChange) return;

            activeScenarioTable = (DataGridView)sender;

            dontHandleScenarioSelectionChange = true;
            if(!editorActive)dgv_scenario.ClearSelection();
            dontHandleScenarioSelectionChange = false;
        }
        private void dgv_scenario_MouseDown(object sender, MouseEventArgs e)
        {
            var dgv = (DataGridView)sender;
            var hti = dgv.HitTest(e.X, e.Y);
            // A right click on the row header area opens the episode context menu, except in debug
            // or observation mode.
            if (e.Button == MouseButtons.Right && hti.ColumnIndex == -1)
            {
                if (!debug)
                if(!ObservationMode)
                {
                    ShowScenarioContextMenu(dgv);
                }
            }
        }
        #endregion

        #region - - - C O N T E X T == M E N U  - - - - - - - -  -  -   -    -    -     -      -  -  -  -  -  -  -  - 
        /// <summary>
        /// Builds the episode menu fresh on each call. Items appear only when they apply: copy,
        /// cut, delete and create-template need a selection, and insert-copied needs a non-empty
        /// clipboard. The menu is shown at the mouse only if at least one item was added.
        /// </summary>
        private void ShowScenarioContextMenu(DataGridView dgv)
        {
            if (debug) return;

            ContextMenuStrip contextMenu = new ContextMenuStrip { ShowCheckMargin = false, ShowImageMargin = false };
            bool selected = dgv.SelectedRows.Count > 0;
            // The list of template names is read once here. It gives the default name for a new
            // template and the entries of the insert-template submenu.
            List<string> files = OP.getFileslist(Work.FolderTemplates, Template.extention);

            if (selected)
            {
                contextMenu.Items.Add(
                    TEXT("copy selected episodes") + "(" + dgv.SelectedRows.Count.ToString() + ")", null, CopySelectedEpisodes);
            }
            if (episodesClipBoard.Count > 0)
            {
                contextMenu.Items.Add(
                    TEXT("insert copied episodes") + "(" + episodesClipBoard.Count.ToString() + ")", null, InsertSelectedEpisodes);
            }
            if (selected)
            {
                contextMenu.Items.Add(
                    TEXT("cut selected episodes"), null, CutSelectedEpisodes);
            }
            if (selected)
            {
                ToolStripMenuItem tsmiCreateTemplate = (ToolStripMenuItem)contextMenu.Items.Add(
                    TEXT("create template from selected episodes"));

                // The shared templateTextBox gets its handlers once: they are removed before being
                // added again.
                templateTextBox.Text = OP.newNameSelectDigit(files, Template.defaultName);
                templateTextBox.KeyPress -= templateNameTextbox_KeyPress;
                templateTextBox.TextChanged -= templateNameTextbox_TextChanged;
                templateTextBox.KeyPress += new KeyPressEventHandler(templateNameTextbox_KeyPress);
                templateTextBox.TextChanged += new EventHandler(templateNameTextbox_TextChanged);
                templateTextBox.TextBox.PreviewKeyDown -= ReturnIsInput;
                templateTextBox.TextBox.PreviewKeyDown += ReturnIsInput;
                // The menu is stored in the box's Tag so the KeyPress handler can close it after
                // saving.
                templateTextBox.Tag = contextMenu;

                tsmiCreateTemplate.DropDownItems.Add(templateTextBox);
                tsmiCreateTemplate.DropDown.PreviewKeyDown += ReturnIsInput;
            }
            // Templates can only be inserted when none of the selected rows of dgv_scenario has an
            // error. The check stops at the first row with an error.
            if (selected && files.Count > 0)
            {
                bool existErrors = false;
                foreach (DataGridViewRow row in dgv_scenario.SelectedRows)
                {
                    var Ep = EpisodeFromDgvRow(row.Index);
                    if (Ep.Error)
                    {
                        existErrors = true;
                        break;
                    }
                }
                if (!existErrors)
                {
                    var subMenu = (ToolStripMenuItem)contextMenu.Items.Add(TEXT("insert template"));


                    subMenu.DropDownItemClicked += new ToolStripItemClickedEventHandler(InsertTemplate_DropDownItemClicked);
                    foreach (var fileName in files)
                    {
                        ToolStripItem tsmi = subMenu.DropDownItems.Add(fileName);
                        tsmi.BackColor = Farbs.menuBackcolor;
                    }
                }
            }
            if (selected)
            {
                ToolStripItem tsmiDeleteEpisodes = contextMenu.Items.Add(
                TEXT("delete selected episodes") + "(" + dgv.SelectedRows.Count.ToString() + ")", null, DeleteSelectedEpisodes);
                tsmiDeleteEpisodes.ForeColor = Color.Red;
            }
            if (contextMenu.Items.Count > 0) contextMenu.Show(Control.MousePosition);
        }
        /// <summary>
        /// Inserts a template as new episodes. Each reference the template extracts gets a new
        /// element of the kind its brief implies, and that brief is replaced by the new element's
        /// nominal in every template episode. Afterwards exactly the newly created elements are
        /// selected in the elements window.
        /// </summary>
        private void InsertTemplate_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The path is built by concatenating the templates folder, the clicked name and the
            // extension.
            string text = System.IO.File.ReadAllText(Work.FolderTemplates + e.ClickedItem.Text + Template.extention);
            var inserted = new List<string>();
            var newElements = new List<string>();
            var template = new Template(e.ClickedItem.Text, text);
            KIND kind;
            foreach (var brief in template.extractedRefs.Values)
            {
                ELEMENT.DefineElementTypeFromBrief(brief, out kind);
                string nominal = AddNewElement_storeEvent(kind.ToString());
                newElements.Add(nominal);
                foreach (var ep in template.episodes)
                    ep.ReplaceNominals(brief, nominal);
            }
            foreach (EPISODE ep in template.episodes)
                inserted.Add(ep.TextForFile);
            InsertEpisodesToTableFromList(inserted);

            foreach (DataGridViewRow row in windowElements.Rows)
            {
                row.Selected = newElements.Contains((string)row.Tag);
            }
        }
        /// <summary>
        /// Shows whether the typed template name is taken: an existing name turns the text to the
        /// error colour, which KeyPress then reads to refuse saving.
        /// </summary>
        private void templateNameTextbox_TextChanged(object sender, EventArgs e)
        {
            var tb = templateTextBox;
            var files = OP.getFileslist(Work.FolderTemplates, Template.extention);
            if (files.Contains(tb.Text))
                tb.ForeColor = Farbs.editor_foreError;
            else
                tb.ForeColor = Farbs.editor_foreDefault;
        }
        // Under Mono the menu holding the keyboard takes Return as a click on the item the name box opened from,
        // and the box passes it on to the menu: for both, Return is input, so it reaches the box's KeyPress.
        private void ReturnIsInput(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return) e.IsInputKey = true;
        }
        private void templateNameTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The colour set in TextChanged decides whether the name can be used. Return on a
            // taken name only plays the fail sound.
            if (templateTextBox.ForeColor == Farbs.editor_foreDefault)
            {
                if (e.KeyChar == '\r' && dgv_scenario.SelectedRows.Count > 0)
                {
                    var t = new Template(templateTextBox.Text);
                    // The selected rows are visited in grid order, so the template keeps the
                    // episodes top to bottom whatever order they were selected in.
                    foreach (DataGridViewRow row in dgv_scenario.Rows)
                    {
                        if (row.Selected)
                        {
                            var Ep = EpisodeFromDgvRow(row.Index);
                            t.AddNewEpisode(Ep.TextForFile);
                        }
                    }
                    // Enter on a free name saves the template, closes the menu and gives the keyboard back.
                    ((ToolStripDropDown)templateTextBox.Tag).Close();
                    dgv_scenario.Focus();
                }
            }
            else if (e.KeyChar == '\r')
            { Sound.Fail(); }
        }
        private void CopySelectedEpisodes(object sender, EventArgs e)
        {
            CopyEpisodesToClipboardTable();
        }

        private void InsertSelectedEpisodes(object sender, EventArgs e)
        {
            InsertEpisodesToTableFromClipboard();
        }
        /// <summary>
        /// The copy has to come first, because the removal then deletes the rows being copied.
        /// </summary>
        private void CutSelectedEpisodes(object sender, EventArgs e)
        {
            CopyEpisodesToClipboardTable();
            RemoveSelectedRowsAndStoreHistory();
        }
        private void DeleteSelectedEpisodes(object sender, EventArgs e)
        {
            RemoveSelectedRowsAndStoreHistory();
        }
        #endregion

        #region - - - C E L L   M O U S E   D O W N  - - - - - - - -  -  -   -    -    -     -      -  -  -  -  -  -  -  - 

        /// <summary>
        /// Handles mouse clicks on a scenario grid's cells. Columns are identified by index against
        /// dgv_scenario's columns. Header clicks toggle display options. In debug mode, a right
        /// click on asmnum toggles a breakpoint. Otherwise a right click opens the pass menu in the
        /// pass column of the main grid, or the episode menu elsewhere.
        /// </summary>
        private void dgv_scenario_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            var dgv = (DataGridView)sender;
            bool columnFormula = dgv_scenario.Columns[e.ColumnIndex].Index == dgv_scenario.Columns["formula"].Index;
            bool columnPass = dgv_scenario.Columns[e.ColumnIndex].Index == dgv_scenario.Columns["pass"].Index;
            bool columnAsmnum = dgv_scenario.Columns[e.ColumnIndex].Index == dgv_scenario.Columns["asmnum"].Index;
            if (e.RowIndex == -1) // хэдер
            {
                if (columnAsmnum)
                {
                    // Clicking the asmnum header shows or hides the asm rows. A left click on the
                    // formula header switches the name display between brief and full names, and a
                    // right click opens the highlight menu.
                    CurrentDevice.ShowASMrowsInScenarioTable = !CurrentDevice.ShowASMrowsInScenarioTable;
                    Sound.Pik1();
                }
                else if (columnFormula)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        Common.namePresentationBrief = !Common.namePresentationBrief;
                    }
                    if (e.Button == MouseButtons.Right)
                    {
                        ShowMenuColorizeFormulas();
                    }
                }
                return;
            }
            if (Dmode == Design.Debug)
            {
                if (e.Button == MouseButtons.Left)
                {
                }
                else if (e.Button == MouseButtons.Right)
                {
                    if (columnAsmnum)
                    {
                        ToggleBreakPoint(e.RowIndex);
                    }
                }
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                }
                else if (e.Button == MouseButtons.Right)
                {
                    if (!ObservationMode)
                    {
                        if (columnPass)
                        {
                            if(dgv == dgv_scenario) ShowPassSelectionMenu(); 

                        }
                        else ShowScenarioContextMenu(dgv);
                    }
                }
            }
        }

        /// <summary>
        /// Moves PC to the first selected row's asm instruction and refreshes the debug view. A row
        /// with no asm number (-1) is refused with the fail sound.
        /// </summary>
        private void SetExecutionPointAtSelectedRow()
        {
            if (dgv_scenario.SelectedRows.Count > 0)
            {
                int asmNumber = GetASMnumberFromRowNumber(dgv_scenario.SelectedRows[0].Index);
                if (asmNumber == -1) { Sound.Fail(); return; }
                PC = asmNumber;
                ShowDebuggingState();
            }
        }
        /// <summary>
        /// Needs at least one selected row. When the first selected row has no asm number (-1), the
        /// next row's number is used, which may itself be -1.
        /// </summary>
        private int GetASMnumberFromSelectedRow()
        {
            int asmnum = GetASMnumberFromRowNumber(dgv_scenario.SelectedRows[0].Index);
            if (asmnum == -1) asmnum = GetASMnumberFromRowNumber(dgv_scenario.SelectedRows[0].Index + 1);
            return asmnum;
        }
        /// <summary>
        /// Flips the breakpoint of the row's asm instruction. Rows without one (null) play the fail
        /// sound instead.
        /// </summary>
        private void ToggleBreakPoint(int selectedRow)
        {
            ASM asm = GetASMfromRowNumber(selectedRow);
            if (asm == null)
            {
                Sound.Fail();
            }
            else
            {
                asm.breakpoint = !asm.breakpoint;
                Sound.Pik1();
            }
        }

        /// <summary>
        /// Rebuilds formulaHighlights with an entry for every KIND, set true only when its name
        /// appears in the comma-separated config value. Empty pieces are dropped, so "x,,y" yields
        /// x and y, and unknown names have no effect.
        /// </summary>
        private void ReadHighlightsFlagsFromFile()
        {
            string selectedHighlights = OP.getParameterFromGeneralConfigFile("formulaHighlight:");
            var selected = selectedHighlights.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var all = Enum.GetNames(typeof(KIND)).ToList();

            formulaHighlights = new Dictionary<KIND, bool>();
            foreach (var s in all)
            {
                KIND k; Enum.TryParse<KIND>(s, out k);
                formulaHighlights.Add(k, selected.Contains(s));
            }
        }
        /// <summary>
        /// Lists every KIND with its icon and text. An item's background shows its current state:
        /// the row default when off, or the output or input port colour when on. The Tag keeps the
        /// enum name for the click handler.
        /// </summary>
        private void ShowMenuColorizeFormulas()
        {
            ContextMenuStrip xm = new ContextMenuStrip();
            xm.ShowImageMargin = true; xm.ShowCheckMargin = false;
            xm.ItemClicked += new ToolStripItemClickedEventHandler(this.SelectFormulaHighlights_ItemClicked);

            var all = Enum.GetNames(typeof(KIND)).ToList();
            for (int i = 0; i < all.Count; i++)
            {
                KIND kind;
                Enum.TryParse<KIND>(all[i], out kind);
                string s = ELEMENT.IconAndText[all[i]].text;
                ToolStripItem tsmi = xm.Items.Add(s);
                if (!formulaHighlights[kind])tsmi.BackColor = dgv_scenario.RowTemplate.DefaultCellStyle.BackColor;
                else
                {
                    if (ELEMENT.PortIsOutput(kind)) tsmi.BackColor = Farbs.episode_portOutput;
                    else tsmi.BackColor = Farbs.episode_portInput;
                }
                tsmi.Image = ELEMENT.IconAndText[all[i]].icon;
                tsmi.Tag = all[i];
            }
            xm.Show(Control.MousePosition);
        }
        /// <summary>
        /// Flips the clicked kind's highlight flag and writes every enabled kind back to the config
        /// as a comma-separated list. The trailing comma is trimmed, and an empty string is written
        /// when none are enabled.
        /// </summary>
        private void SelectFormulaHighlights_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string text = (string)e.ClickedItem.Tag;
            KIND kind;
            Enum.TryParse<KIND>(text, out kind);

            bool coloring = formulaHighlights[kind];
            formulaHighlights.Remove(kind);
            formulaHighlights.Add(kind, !coloring);

            string s = "";
            foreach (var key in formulaHighlights.Keys)
                if (formulaHighlights[key])
                    s = s + key.ToString() + ",";
            OP.writeParameterToGeneralConfigFile(s.TrimEnd(','), "formulaHighlight:");
        }
        #endregion
    }
}
