/*
 * Serves the scenario grids and the elements window of the board form. For the scenario grids it
 * handles hover tips, keyboard editing of episodes (move, copy, cut, paste, delete) and scrolling.
 * For the elements window it fills the rows, paints every cell itself from project and device
 * data, shows hover tips and lets values be edited inline or with the mouse wheel. The
 * dontHandleScenarioSelectionChange and dontHandleElementSelectionChange flags are raised around
 * bulk row changes so selection handlers ignore them. episodesClipBoard carries episode text from
 * copy or cut to paste, and EEBox is the editing control that BeginElementCellEditing sets up and
 * AlterCellValue writes to. Elements-window rows hold only the element name in Tag, and numeric
 * values live in device RAM as integer tenths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using libR5;
using static base5.FormBoard;

namespace base5
{
    partial class FormBoard
    {
        #region Cell tips
        /// <summary>
        /// Sets the hover tip for a scenario cell or column header. The text goes both into the
        /// cell's ToolTipText and into cellTip.
        /// </summary>
        void dgv_scenario_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // While rows are being removed or inserted in bulk, this flag is up and hovering does
            // nothing.
            if (dontHandleScenarioSelectionChange) return;
            ChangeColumnHeaderForeColor(sender, e, true);

            // A RowIndex of -1 means the pointer is on the column header row; only the formula and
            // asmnum headers get a tip.
            int index = e.RowIndex; 
            if (index == -1)//mouse on header
            {
                if(e.ColumnIndex == dgv_scenario.Columns["formula"].Index) SetTipForColumnHeader(dgv_scenario, "formula",TEXT("change element name representation")+"\n"+Syntax.RightButtonText+TEXT("highlight port types"));
                    else if(e.ColumnIndex == dgv_scenario.Columns["asmnum"].Index) SetTipForColumnHeader(dgv_scenario, "asmnum", TEXT("show/hide operation rows"));
                return;    
            }
            DataGridViewCell cell = ((DataGridView)sender)[e.ColumnIndex, index];
            DataGridViewRow dgvrow = ((DataGridView)sender).Rows[e.RowIndex];
            // Every scenario row carries an EpisodeDescriptor in Tag, linking it to its episode
            // and row type.
            EpisodeDescriptor desc = (EpisodeDescriptor)dgvrow.Tag;

            // This is the episode's position in the scenario's own list, not the grid row index;
            // FindIFrange below works on that position.
            int ln = CurrentScenario.Episodes.IndexOf(desc.episode);
            EPISODE episode = EpisodeFromDgvRow(index);


            if (e.ColumnIndex == dgv_scenario.Columns["line"].Index)
            {
            }
            else if (e.ColumnIndex == dgv_scenario.Columns["pass"].Index)
            {
                if (episode.IsComment) SetTipForCell(cell, TEXT("comment"));
                else
                {
                    // A non-empty pass error outranks the skip-target description.
                    if (episode.passError != "") SetTipForCell(cell, episode.passError);
                    else
                    {
                        // In Create mode every row gets the skip description; in Debug mode only
                        // formula rows do.
                        if (Dmode == Design.Create || (Dmode == Design.Debug && desc.rowtype == EpisodeRowType.formula))
                        {
                            if (episode.IsConditionalPass) SetTipForCell(cell, TEXT("if condition is not fulfilled skip to") + " " + episode.episode_skipIfzero + "\n" + TEXT("else skip to") + " " + episode.episode_skipFinaly);
                            else SetTipForCell(cell, TEXT("execute calculation and skip to") + " " + episode.episode_skipFinaly);
                        }
                    }
                    // Fills showPassesBegin and showPassesEnd with the conditional range around
                    // this episode. Leaving the cell sets showPassesEnd back to -1.
                    CurrentScenario.FindIFrange(ln, ref showPassesBegin, ref showPassesEnd);
                }
            }
            else if (e.ColumnIndex == dgv_scenario.Columns["asmnum"].Index)
            {
                // Breakpoint tips appear only on assembler rows in Debug mode.
                if (Dmode == Design.Debug && desc.rowtype == EpisodeRowType.asm) SetTipForCell(cell, Syntax.RightButtonText+TEXT("set / cancel breakpoint (F9)"));
            }
            else if (e.ColumnIndex == dgv_scenario.Columns["formula"].Index)
            {
                SetTipForCell(cell, episode.ErrorText);
            }
        }
        /// <summary>
        /// Empties both the stored tip text and the tips box. Both mouse-leave handlers call it.
        /// </summary>
        void ClearCelltip()
        {
            cellTip = "";
            richTextBox_tips.Text = "";
        }
        /// <summary>
        /// With tooltips turned off, the native tooltip is blanked but cellTip still receives the
        /// text.
        /// </summary>
        void SetTipForCell(DataGridViewCell cell,string tip)
        {
            if (Common.tooltipsON) cell.ToolTipText = tip;else cell.ToolTipText = "";
            cellTip = tip;
        }
        /// <summary>
        /// Same as SetTipForCell, but for a column header cell looked up by column name.
        /// </summary>
        void SetTipForColumnHeader(DataGridView dgv,string colname,string tip)
        {
            DataGridViewColumnHeaderCell cell = dgv.Columns[colname].HeaderCell;
            if (Common.tooltipsON) cell.ToolTipText = tip;
            else cell.ToolTipText = "";
            cellTip = tip;
        }
        void dgv_scenario_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            ChangeColumnHeaderForeColor(sender, e, false);
            ClearCelltip();
            // Drops the conditional range that hovering a pass cell set up.
            showPassesEnd = -1;
        }
        #endregion

        /// <summary>
        /// Keyboard editing of episodes works only in Create mode; in other design modes every key
        /// falls through to the grid.
        /// </summary>
        void dgv_scenario_KeyDown(object sender, KeyEventArgs e)
        {

            if (Dmode == Design.Create)
            {
                if (e.Alt && e.KeyCode == Keys.Up) { MoveEpisodesUp(); }
                if (e.Alt && e.KeyCode == Keys.Down) { MoveEpisodesDown(); }
                if (e.Control && e.KeyCode == Keys.Z) { }
                if (e.Control && e.KeyCode == Keys.Y) { }
                if (e.Control && e.KeyCode == Keys.C) { CopyEpisodesToClipboardTable(); }
                // Cut copies first and then removes, so the clipboard holds the rows before they
                // are gone.
                if (e.Control && e.KeyCode == Keys.X) { CopyEpisodesToClipboardTable(); RemoveSelectedRowsAndStoreHistory(); }
                if (e.Control && e.KeyCode == Keys.V) { InsertEpisodesToTableFromClipboard(); }

                if (e.KeyCode == Keys.Delete) RemoveSelectedRowsAndStoreHistory();
                // Marking Return as handled keeps the grid from applying its own Enter handling.
                if (e.KeyCode == Keys.Return) { e.Handled = true; }
            }
        }
        /// <summary>
        /// Fills the internal episode clipboard, not the system one, with the file text of each
        /// selected row. Rows are taken in grid order from top to bottom, and earlier contents are
        /// discarded.
        /// </summary>
        void CopyEpisodesToClipboardTable()
        {
            DataGridView dgv = activeScenarioTable;
            episodesClipBoard.Clear();
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (dgv.Rows[i].Selected) episodesClipBoard.Add(EpisodeFromDgvRow(i).TextForFile);
            }
         }
        /// <summary>
        /// Removes the selected episodes from the scenario and from both grids, then records one
        /// history event with the number removed.
        /// </summary>
        void RemoveSelectedRowsAndStoreHistory()
        {
            DataGridView dgv = activeScenarioTable;
            // A row that is open in the episode editor cannot be deleted; the attempt fails with a
            // sound.
            if (editorActive && dgv_scenario.Rows[editedEpisodePosition].Selected) { Sound.Fail(); return; }
            dontHandleScenarioSelectionChange = true;
            List<DataGridViewRow> L = new List<DataGridViewRow>();
            List<EPISODE> LE = new List<EPISODE>();
            int count = dgv.SelectedRows.Count;
            // Rows and episodes are collected first, because removing rows changes the
            // SelectedRows collection while it is being walked.
            for (int i = 0; i < dgv.SelectedRows.Count; i++)
            {
                L.Add(dgv.SelectedRows[i]);
                LE.Add(EpisodeFromDgvRow(dgv.SelectedRows[i].Index));
            }
            for(int i=0; i < L.Count; i++)
            {
                CurrentScenario.Episodes.Remove(LE[i]);
                dgv.Rows.Remove(L[i]);
            }
            // The other grid shows the same episodes and loses the same rows.
            DataGridView other = dgv == dgv_scenario ? dgv_scenario2 : dgv_scenario;
            // Walks backwards so that RemoveAt does not shift rows that have not been checked yet.
            for (int i = other.Rows.Count - 1; i >= 0; i--)
                if (LE.Contains(((EpisodeDescriptor)other.Rows[i].Tag).episode)) other.Rows.RemoveAt(i);
            dgv.ClearSelection();
            dontHandleScenarioSelectionChange = false;
            StoreCurrentEvent(MessageType.RemoveEpisodes, count);
        }
        /// <summary>
        /// Pastes whatever the last copy or cut stored; an empty clipboard changes nothing.
        /// </summary>
        public void InsertEpisodesToTableFromClipboard()
        {
            InsertEpisodesToTableFromList(episodesClipBoard);
        }
        /// <summary>
        /// Inserts one new episode per text line right after the last selected row, then rebuilds
        /// both grids and selects the new rows. Example: with rows 3 to 5 selected and two lines,
        /// maxSelectedF is 5, so the episodes land at positions 6 and 7 and grid rows 6 and 7
        /// become selected.
        /// </summary>
        void InsertEpisodesToTableFromList(List<string> L)
        {
            DataGridView dgv = activeScenarioTable;
            if (L.Count == 0) return;
            DefineSelectionBounds(dgv, out minSelectedF, out maxSelectedF, out selectionIsSequential);
            int index = maxSelectedF + 1;
            // With nothing selected, the paste goes to the top of the scenario.
            if (dgv.SelectedRows.Count == 0) index = 0;
            dontHandleScenarioSelectionChange = true;
            for (int i = 0; i < L.Count; i++)
            {
                CurrentScenario.Episodes.Insert(index + i, new EPISODE(L[i]));
            }
            // Both grids are rebuilt from the scenario, so the rows must be re-selected after this
            // call and not before it.
            FillEpisodesTwoTables();
            dgv.ClearSelection();
            for (int i = 0; i < L.Count; i++)
                dgv.Rows[index + i].Selected = true;
            dontHandleScenarioSelectionChange = false;
            ScrollToSelectedRowsIFTheyAreNotVisible(dgv);
            StoreCurrentEvent(MessageType.AddEpisodes, L.Count);
        }

        /// <summary>
        /// Scrolls so that the first entry of SelectedRows is at the top, but only when the
        /// selected span lies wholly above the view or starts below it. Nothing happens when no row
        /// is selected or the first selected row is hidden.
        /// </summary>
        void ScrollToSelectedRowsIFTheyAreNotVisible(DataGridView dgv)
        {
            if (dgv.SelectedRows.Count == 0 || !dgv.SelectedRows[0].Visible) return;
            int index = dgv.SelectedRows[0].Index;
            int indexend = dgv.SelectedRows[dgv.SelectedRows.Count - 1].Index;
            int shown = dgv.DisplayedRowCount(false);
            if (indexend < dgv.FirstDisplayedScrollingRowIndex || index > dgv.FirstDisplayedScrollingRowIndex + shown) dgv.FirstDisplayedScrollingRowIndex = index;
        }
        /// <summary>
        /// Scrolls the main scenario grid so that the row for the current program counter sits
        /// about halfway down the view.
        /// </summary>
        void ScrollToDebugRowIfNotVisible()
        {
            // Nothing is done while the device plays the scenario or when the grid is empty; a PC
            // of 0 just scrolls to the top.
            if (CurrentDevice.PlayScenario || dgv_scenario.Rows.Count == 0) return;
            if (PC == 0) { dgv_scenario.FirstDisplayedScrollingRowIndex = 0; return; }
            int index = 0;
            // Finds the row whose descriptor has asmnum equal to PC. If there is none, index stays
            // 0.
            for (int i = 0; i < dgv_scenario.Rows.Count; i++)
            {
                EpisodeDescriptor D = (EpisodeDescriptor)dgv_scenario.Rows[i].Tag;
                if (D.asmnum == PC) { index = i; break; }
            }
            int passedlines = 0;
            int I;
            for (I = index; I > 0; I--)
            {
                if (dgv_scenario.Rows[I].Visible) passedlines++;
                if (passedlines > (dgv_scenario.DisplayedRowCount(true) / 2))
                {
                    break;
                }
            }
            // Setting the first displayed row can throw, for example for a row that cannot be
            // shown. Any exception is ignored and the view stays where it was.
            try
            {
                dgv_scenario.FirstDisplayedScrollingRowIndex = I;
            }
            catch { }
        }
        void dgv_scenario_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 'Z' && Control.ModifierKeys == Keys.Control)
            {
            }
        }
        /// <summary>
        /// Text dragged over the grid is offered as a copy; any other data is refused.
        /// </summary>
        void dgv_scenario_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text)) e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;
        }

        #region ElementWindow management
        /// <summary>
        /// Rebuilds the elements window with one row per project element, then sorts it by the icon
        /// column. The flag stays up through the sort because sorting fires the selection handler.
        /// </summary>
        public void FillElementWindow()
        {
            dontHandleElementSelectionChange = true;
            windowElements.Rows.Clear();
            foreach (string brief in PROJECT.Elements.Keys)
                AddRowToElementsWindow(brief);
            windowElements.Sort(icon, ListSortDirection.Ascending);//this also fires on Selction handler which is aborted                                                               
            dontHandleElementSelectionChange = false;
        }
        /// <summary>
        /// A row holds nothing but the element name in Tag. Everything it shows is drawn from
        /// PROJECT.Elements when its cells are painted.
        /// </summary>
        public void AddRowToElementsWindow(string name)
        {
            dontHandleElementSelectionChange = true;
            windowElements.Rows.Add();
            DataGridViewRow row = windowElements.Rows[windowElements.Rows.Count - 1];
            row.Tag = name;
            dontHandleElementSelectionChange = false;
        }
        /// <summary>
        /// Paints each elements-window cell from the element named in the row's Tag. Header cells
        /// are left to the grid.
        /// </summary>
        private void windowElements_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1) return;
            DataGridView dgv = windowElements;
            DataGridViewRow row = windowElements.Rows[e.RowIndex];
            string brief = (string)row.Tag;
            ELEMENT element = PROJECT.Elements[brief];
            // A device number of -1 means the element is on no board. Its device, value and past
            // cells are then drawn empty.
            int devnum = element.Device;


            Color frc = Color.Black;
            // An empty back color tells MakeString to choose the default, selection or error
            // background itself. Any other color is used as given, so selection and error coloring
            // do not show.
            Color bcc = Color.Empty;

            if (e.ColumnIndex == windowElements.Columns["devnum"].Index)
            {
                if (element.Device == -1) MakeString(dgv, e, "", frc, bcc);else MakeString(dgv, e, element.Device.ToString(), frc, bcc);
            }
            else if (e.ColumnIndex == windowElements.Columns["brief"].Index)
            {
                MakeString(dgv, e, brief, frc, bcc);
            }
            else if (e.ColumnIndex == windowElements.Columns["comment"].Index) MakeString(dgv, e, element.comment, frc, bcc);
            else if (e.ColumnIndex == windowElements.Columns["unit"].Index) MakeString(dgv, e, element.UnitSign, frc, bcc);
            else if (e.ColumnIndex == windowElements.Columns["value"].Index)
            {
                if (devnum != -1)
                {
                    // A binary port whose current value is not zero is tinted DarkSalmon for an
                    // output and PaleGoldenrod for an input. All other values get the plain row
                    // color.
                    if (element.IsBinaryPort && PROJECT.Devices[devnum].RAM[brief].A != 0)
                    {
                        if (element.IsPortOutput) bcc = Color.DarkSalmon;else if (element.IsPortInput) bcc = Color.PaleGoldenrod;
                    }
                    else bcc = windowElements.RowsDefaultCellStyle.BackColor;
                    // RAM keeps values as integer tenths; A is the current value, so 125 is shown
                    // as 12.5.
                    MakeString(dgv, e, Syntax.decimalToString_rangedInt((decimal)PROJECT.Devices[devnum].RAM[brief].A / 10, true), frc, bcc);
                }
                else MakeString(dgv, e, "", frc, bcc);
            }
            else if (e.ColumnIndex == windowElements.Columns["past"].Index)
            {
                if (devnum != -1)
                {
                    bcc = windowElements.RowsDefaultCellStyle.BackColor;
                    // B is the value from the previous execution cycle, scaled the same way as A.
                    MakeString(dgv, e, Syntax.decimalToString_rangedInt((decimal)PROJECT.Devices[devnum].RAM[brief].B / 10, true), frc, bcc);
                }
                else MakeString(dgv, e, "", frc, bcc);
            }
            else if (e.ColumnIndex == windowElements.Columns["watch"].Index)
            {
                bcc = windowElements.RowsDefaultCellStyle.BackColor;
                // Watch conditions show only while debugging, on the breakpoint color when the
                // watch is enabled.
                if (debug)
                {
                    if (element.W.enabled) bcc = Farbs.debugBreakpoint;
                    MakeString(dgv, e, element.W.Text, frc, bcc);
                }
                else MakeString(dgv, e, "", frc, bcc);
            }
            else if (e.ColumnIndex == windowElements.Columns["port"].Index)
            {
                // A port mark that the device profile has no template for is drawn in red. This
                // reads PROJECT.Devices[element.Device] and so relies on a port having a device.
                if (element.IsPort)
                {
                    if (!PROJECT.Devices[element.Device].Profile.PortTemplates.ContainsKey(element.portmark))
                        frc = Color.Red;
                }
                MakeString(dgv, e, element.portmark, frc, bcc);
            }
            else if (e.ColumnIndex == windowElements.Columns["icon"].Index) MakeMnemonicIcon(e, brief);
        }
        /// <summary>
        /// Draws the element's icon centered in the cell on the row or error background, plus the
        /// bottom and right grid lines. Example: a 40-pixel-wide cell gives a 36-pixel inner
        /// rectangle, so a 16-pixel icon starts 10 pixels into it.
        /// </summary>
        void MakeMnemonicIcon(DataGridViewCellPaintingEventArgs e, string elm)
        {
            DataGridView dgv = windowElements;
            ELEMENT element = PROJECT.Elements[elm];
            Rectangle rect = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
            Graphics grfx = e.Graphics;
            using Pen pen = new Pen(dgv.GridColor);
            Color backcolor = dgv.RowsDefaultCellStyle.BackColor;
            if (element.error != "") backcolor = Farbs.elementErrorRow;
            using (var back = new SolidBrush(backcolor)) grfx.FillRectangle(back, e.CellBounds);
            e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

            int x = rect.X + (rect.Width - element.Icon.Width) / 2;
            int y = rect.Y + (rect.Height - element.Icon.Height) / 2;
            grfx.DrawImage(element.Icon, x, y, element.Icon.Width, element.Icon.Height);
            // Handled stops the grid from painting over the custom drawing.
            e.Handled = true;
        }
        /// <summary>
        /// Draws an element name cell. The background is the selection color when selected;
        /// otherwise the error color when the element is missing or has an error.
        /// </summary>
        void MakeStringElementName(DataGridView dgv, DataGridViewCellPaintingEventArgs e, string brief, Color forecolor)
        {
            Rectangle rect = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
            int height = rect.Height;
            int width = rect.Width;
            Font font = dgv.DefaultCellStyle.Font;
            Graphics grfx = e.Graphics;
            using Pen pen = new Pen(dgv.GridColor);
            Color backcolor = dgv.RowsDefaultCellStyle.BackColor;
            if (e.State.HasFlag(DataGridViewElementStates.Selected)) backcolor = dgv.RowsDefaultCellStyle.SelectionBackColor;
            else
            {
                ELEMENT element = elementFromRow(dgv.Rows[e.RowIndex]);
                if (element == null || element.error != "") backcolor = Farbs.elementErrorRow;
            }
            grfx.FillRectangle(new SolidBrush(backcolor), e.CellBounds);
            e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

            // In single mode one centered name is drawn. In dual mode the name chosen by
            // Common.namePresentationBrief is drawn in black from the left, and the other form
            // follows it in dark violet.
            if (!namePresentationDual)
            {
                string presentation = PROJECT.GetElementNameText_briefORcomment(brief);
                SizeF size = grfx.MeasureString(presentation, font);
                float indent = width - size.Width;
                if (indent < 5) indent = 5;
                PointF pt = new PointF(rect.X + indent / 2, rect.Y + (height - size.Height) / 2);
                Brush br = new SolidBrush(forecolor);
                grfx.DrawString(presentation, font, br, pt.X, pt.Y);
            }
                else//dual presentation
            {
                string presentation = 
                    PROJECT.GetElementNameText_briefORcomment(brief, Common.namePresentationBrief) + "  ";
                SizeF size = grfx.MeasureString(presentation, font);
                PointF pt = new PointF(rect.X+5 , rect.Y + (height - size.Height) / 2);
                grfx.DrawString(presentation, font, new SolidBrush(Color.Black), pt.X, pt.Y);
                string reserveprst = PROJECT.GetElementNameText_briefORcomment(brief, !Common.namePresentationBrief);
                grfx.DrawString(reserveprst, font, new SolidBrush(Color.DarkViolet), pt.X+size.Width, pt.Y);
            }
               
            e.Handled = true;
        }
        /// <summary>
        /// Shortcut for the common case: the grid's default font, grid lines drawn and no raised
        /// edge.
        /// </summary>
        void MakeString(DataGridView dgv, DataGridViewCellPaintingEventArgs e, string text, Color forecolor, Color backcolor)
        {
            MakeString(dgv, e, text, forecolor, backcolor, dgv.DefaultCellStyle.Font, true, false);
        }
        /// <summary>
        /// Fills the cell, draws its bottom and right grid lines, optionally raises it, and centers
        /// the text in the inset rectangle.
        /// </summary>
        void MakeString(DataGridView dgv, DataGridViewCellPaintingEventArgs e, string text, Color forecolor, Color backcolor,
            Font font, bool drawbounds, bool rised)
        {
            Rectangle rect = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
            int height = rect.Height;
            int width = rect.Width;
            Graphics grfx = e.Graphics;
            using Brush brush = new SolidBrush(forecolor);
            using Pen pen = new Pen(dgv.GridColor);
            SizeF size = grfx.MeasureString(text, font);
            // The free width is split evenly on both sides of the text, and at least 5 pixels are
            // kept. Example: a 100-pixel area with 60-pixel text starts the text 20 pixels in;
            // text wider than 95 pixels starts 2.5 pixels in.
            float indent = width - size.Width;
            if (indent < 5) indent = 5;
            PointF pt = new PointF(rect.X + indent / 2, rect.Y + (height - size.Height) / 2);
            // Only an empty back color gets the automatic choice: default, then selection, then
            // for the elements window the error color.
            if (backcolor == Color.Empty)
            {
                backcolor = dgv.RowsDefaultCellStyle.BackColor;
                if (e.State.HasFlag(DataGridViewElementStates.Selected)) backcolor = dgv.RowsDefaultCellStyle.SelectionBackColor;
                else
                    if (dgv == windowElements)
                {
                    ELEMENT element = elementFromRow(windowElements.Rows[e.RowIndex]);
                    if (element.error != "") backcolor = Farbs.elementErrorRow;
                }
            }
            using (var back = new SolidBrush(backcolor)) grfx.FillRectangle(back, e.CellBounds);
            if (drawbounds)
            {
                e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
                // A raised cell gets white top and left edges, and its text moves down 2 pixels.
                if (rised)
                {
                    using Pen ppen = new Pen(Color.White);
                    e.Graphics.DrawLine(ppen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Right - 2, e.CellBounds.Top);
                    e.Graphics.DrawLine(ppen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Left, e.CellBounds.Bottom);
                    pt.Y += 2;
                }
            }
            grfx.DrawString(text, font, brush, pt.X, pt.Y);
            e.Handled = true;
        }

        /// <summary>
        /// Sets the hover tips for the elements window. Nothing changes while a cell is being
        /// edited.
        /// </summary>
        private void windowElements_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (windowElements.IsCurrentCellInEditMode) return;

            if (e.RowIndex == -1)
            {
                ChangeColumnHeaderForeColor(sender, e, true);//change column color
                if (e.ColumnIndex == windowElements.Columns["comment"].Index)
                {
                    SetTipForColumnHeader(windowElements, "comment", Syntax.RightButtonText + TEXT("select element name representation"));
                }
                if (e.ColumnIndex == windowElements.Columns["unit"].Index)
                {
                    SetTipForColumnHeader(windowElements, "unit", TEXT("indication units"));
                }
                if (e.ColumnIndex == windowElements.Columns["past"].Index)
                {
                    SetTipForColumnHeader(windowElements, "past", TEXT("value in previous execution cycle"));
                }
                if (e.ColumnIndex == windowElements.Columns["watch"].Index)
                {
                    SetTipForColumnHeader(windowElements, "watch", TEXT("conditional stop points"));
                }
            }

            if ((e.RowIndex != -1))
            {
                DataGridViewCell cell = windowElements[e.ColumnIndex, e.RowIndex];
                string brief = (string)windowElements.Rows[e.RowIndex].Tag;
                // Rows whose Tag is null or names no element, such as a trailing row, get no tip.
                if (brief == null || !PROJECT.Elements.ContainsKey(brief)) return;//last row is also selected
                ELEMENT element = PROJECT.Elements[brief];
                switch (windowElements.Columns[e.ColumnIndex].Name)
                {
                    case "icon":
                        // Type tips appear only for design modes up to Debug in the Design enum
                        // order.
                        if (Dmode > Design.Debug) break;
                        string tip = element.TypeTipMessage;
                        // Constants also list their limits, initial value and step. Analog inputs
                        // add their sensor and averaging settings.
                        if (element.Type == KIND.constant)
                            tip += "\n" + TEXT("maximum") + " = " + Syntax.IntToString(element.K_max, true)
                                + "\n" + TEXT("initial") + " = " + Syntax.IntToString(element.K_value, true)
                                + "\n" + TEXT("minimum") + " = " + Syntax.IntToString(element.K_min, true)
                                + "\n" + TEXT("step") + " = " + Syntax.IntToString(element.K_step,true);
                        else if (element.IsPort)
                        {
                            if (element.Type == KIND.IN_analog)
                            {
                                tip += "\n" + TEXT("sensor") + " : " + element.sensorName + "\n" + TEXT("averaging") + " : " + AverageItemText(element.portParameter.Average);
                            }
                        }
                        tip = tip+"\n"+"   "+Syntax.RightButtonText + TEXT("settings");
                        SetTipForCell(cell, tip);
                        // The icon tip is also written straight into the tips box, and not only
                        // into cellTip.
                        richTextBox_tips.Text = tip;
                        break;
                    case "value":
                    case "past":
                        if (Dmode != Design.Debug) break;
                        SetTipForCell(cell, Syntax.DoubleClickText + TEXT("edit value"));
                        break;
                    case "comment":
                    case "brief":
                        // This shows a "select" cursor when the window is in editor mode, when the
                        // screen design has menu rows, or in tablet mode. Otherwise the element's
                        // error text becomes the tip.
                        if (!(Wmode != auxWindowModes.editor && (Dmode != Design.screen || menuTable.Rows.Count <= 0)) ||
                            (Dmode == Design.tablet)) windowElements.Cursor = 
                                picture.CreateTextCursor(TEXT("select") + " " + brief, cursorsFont, Color.Black, Color.Yellow);
                         else SetTipForCell(cell, element.error);
                        break;
                    case "unit":
                        SetTipForCell(cell, Syntax.DoubleClickText + TEXT("edit the measurement units"));
                        break;
                    case "watch":
                        SetTipForCell(cell, Syntax.DoubleClickText + TEXT("edit value")+"\n(+Alt)  "+TEXT("click to change condotion"));
                        break;
                }
            }
        }
        /// <summary>
        /// Resets the cursor that hovering a name cell may have set, and clears the tip.
        /// </summary>
        void windowElements_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            windowElements.Cursor = Cursors.Default;
            ClearCelltip();
            ChangeColumnHeaderForeColor(sender, e, false);
        }
        private void windowElements_Scroll(object sender, ScrollEventArgs e)
        {
            // While a cell is being edited, NewValue is set back to OldValue to keep the old
            // scroll position.
            if (windowElements.IsCurrentCellInEditMode)
            {
                e.NewValue = e.OldValue;
            }
        }

        private void WindowElements_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// While the value or past cell is being edited, wheel up raises the value and wheel down
        /// lowers it. The cell is then repainted.
        /// </summary>
        private void windowElements_MouseWheel(object sender, MouseEventArgs e)
        {
            if (windowElements.IsCurrentCellInEditMode)
            {
                int col = windowElements.CurrentCell.ColumnIndex;
                if (col == windowElements.Columns["value"].Index)
                {
                    AlterCellValue(e.Delta>0, windowElements.CurrentCell);
                }
                if (col == windowElements.Columns["past"].Index)
                {
                    AlterCellValue(e.Delta > 0, windowElements.CurrentCell);
                }
                windowElements.InvalidateCell(windowElements.CurrentCell);
            }
        }

        /// <summary>
        /// Changes the edited value or past entry by one step, clamps it to the allowed range,
        /// stores it back as tenths and copies it into the editing box.
        /// </summary>
        void AlterCellValue(bool increment, DataGridViewCell cell)
        {
            // By default the step is 0.1 and the range is the int range divided by 10, which
            // matches what the tenths storage can hold.
            decimal step = (decimal)0.1;
            decimal Max = (decimal)int.MaxValue/10;
            decimal Min = (decimal)int.MinValue/10;
            string brief = (string)windowElements.Rows[cell.RowIndex].Tag;
            ELEMENT element = PROJECT.Elements[brief];
            if (element == null) return;
            // A constant uses its own step and limits, all kept in tenths. Example: K_step 5 and
            // K_max 1000 give a step of 0.5 and a maximum of 100, so 99.8 plus one step becomes
            // 100.3 and is clamped to 100, stored as 1000.
            if (element.Type == KIND.constant)
            {
                step = (decimal)element.K_step / 10;
                Max = (decimal)element.K_max / 10;
                Min = (decimal)element.K_min / 10;
            }
            else
                if (element.Type == KIND.IN_analog)
            {
                step = (decimal)0.1;
                Max = (decimal)int.MaxValue / 10;
                Min = (decimal)int.MinValue / 10;
            }

            bool isvalue = windowElements.Columns[cell.ColumnIndex].Name == "value";

            decimal newValue;
            if (isvalue) newValue = (decimal)RAMcell(brief).A / 10;
                else newValue = (decimal)RAMcell(brief).B / 10;
            // The modifier keys held at this moment can multiply the step before it is applied.
            GetMouseWheelStepChangeValue(ref step);
            if (increment) newValue += step; else newValue -= step;  
            if (newValue < Min) newValue = Min;
            if (newValue > Max) newValue = Max;
            // Multiplying by 10 and casting to int drops any digits beyond one decimal.
            if (isvalue) RAMcell(brief).A = (int)(newValue * 10);
                else RAMcell(brief).B = (int)(newValue * 10);
            EEBox.Text = Syntax.decimalToString_rangedInt(newValue, true);
        }
        /// <summary>
        /// The RAM cell the value columns show for an element: the one on its own board, or for
        /// an element on no board the current board's copy (a loose cell when it has none).
        /// </summary>
        BufferPair RAMcell(string brief)
        {
            int dev = PROJECT.Elements[brief].Device;
            BufferPair cell;
            if ((dev >= 0 ? PROJECT.Devices[dev] : CurrentDevice).RAM.TryGetValue(brief, out cell)) return cell;
            return new BufferPair();
        }
        /// <summary>
        /// Each comparison needs an exact modifier set: Shift gives ×10, Control ×100 and both
        /// together ×1000. Any other mix, such as one including Alt, leaves the step unchanged.
        /// </summary>
        void GetMouseWheelStepChangeValue(ref decimal step)
        {
            if (Control.ModifierKeys == Keys.Shift) step = step * 10;
            if (Control.ModifierKeys == Keys.Control) step = step * 100;
            if (Control.ModifierKeys == (Keys.Shift | Keys.Control)) step = step * 1000;
        }
        
        /// <summary>
        /// Opens the current elements-window cell for editing. The grid's editing control is taken
        /// as a text box, made multiline and given an empty context menu, and then filled with the
        /// cell's current text.
        /// </summary>
        void BeginElementCellEditing()
        {
            windowElements.BeginEdit(false);
            EEBox = (DataGridViewTextBoxEditingControl)windowElements.EditingControl;
            EEBox.BackColor = Farbs.editor_backActive;
            EEBox.Multiline = true;
            EEBox.AcceptsReturn = true;
            EEBox.ContextMenu = new ContextMenu();
            // Handlers are added each time editing begins and removed first, so a reused editing
            // control keeps one of each.
            EEBox.TextChanged -= EEBox_TextChanged;
            EEBox.MouseDown -= EEBox_MouseDown;
            EEBox.KeyDown -= EEBox_KeyDown;
            EEBox.KeyPress -= EEBox_KeyPress;
            EEBox.TextChanged += new EventHandler(EEBox_TextChanged);
            EEBox.MouseDown += new MouseEventHandler(EEBox_MouseDown);
            EEBox.KeyDown += new KeyEventHandler(EEBox_KeyDown);
            EEBox.KeyPress += new KeyPressEventHandler(EEBox_KeyPress);
            // Columns not handled below, such as icon, brief and port, start with an empty box.
            EEBox.Text = "";
            string brief = (string)windowElements.CurrentRow.Tag;
            int colind = windowElements.CurrentCell.ColumnIndex;
            ELEMENT element = PROJECT.Elements[brief];
            if (colind == windowElements.Columns["comment"].Index) EEBox.Text = element.comment;
            else if (colind == windowElements.Columns["unit"].Index) EEBox.Text = element.UnitSign;
            else if (colind == windowElements.Columns["value"].Index) EEBox.Text = Syntax.decimalToString_rangedInt((decimal)RAMcell(brief).A/10,true);
            else if (colind == windowElements.Columns["past"].Index) EEBox.Text = Syntax.decimalToString_rangedInt((decimal)RAMcell(brief).B/10,true);
            else if (colind == windowElements.Columns["watch"].Index)
            {
                EEBox.Text = element.W.ValueText;
            }
        }
        private void EEBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void EEBox_KeyDown(object sender, KeyEventArgs e)
        {
            // WinForms' grid takes a plain Return from the multiline box and ends the edit; Mono's box keeps it.
            if (e.KeyData == Keys.Return) windowElements.EndEdit();
        }
        #endregion
    }
}
