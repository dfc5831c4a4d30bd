/*
 * Drives the debugger and the device table of the board. Key presses and buttons step the current
 * device with ExecuteAsm, one episode at a time, or up to a selected row, and each of these ends
 * in ShowDebuggingState so the scenario grid and elements window show the new state. The play
 * timer advances every device marked as playing, but checks stop flags only on the current one.
 * The device table has one row per entry of PROJECT.Devices, matched by index, and is painted
 * column by column in code. Clicking a header switches how a column is shown; selecting a row
 * changes SelectedDeviceIndex and refills the episode tables and the ports panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using libR5;
using USBconsole;

namespace base5
{
    public partial class FormBoard : eForm
    {
        /// <summary>
        /// Ctrl+F, with Control as the only modifier, opens or closes the search panel in Create
        /// mode. In Debug mode the stepping keys act only while the current device is not playing;
        /// while it plays, the only key handled is F5, which stops it.
        /// </summary>
        private void FormBoard_KeyDown(object sender, KeyEventArgs e)
        {
            switch (Dmode)
            {
                case Design.Create:
                    if (ModifierKeys == Keys.Control)
                    {
                        if (e.KeyCode == Keys.F)
                        {
                            if (!panel_search.Visible)
                            {
                                if (Dmode == Design.Create) panel_search.Visible = true;
                            }
                            else panel_search.Visible = false;
                        }
                    }
                    break;

                case Design.Debug:
                    // Stays -1 when no scenario row is selected, so F9 then sets no breakpoint.
                    int selectedrow = -1;
                    if (dgv_scenario.SelectedRows.Count > 0) selectedrow = dgv_scenario.SelectedRows[0].Index;
                    if (!CurrentDevice.PlayScenario)
                    {
                        if (e.KeyCode == Keys.F11)
                        {
                            ExecuteASM_showState();
                        }
                        else if (e.KeyCode == Keys.F10)
                        {
                            ExecuteOneEpisode_showState();
                        }
                        else if (e.KeyCode == Keys.F5)
                        {
                            CurrentDevice.PlayScenario = true;
                        }
                        else if (e.KeyCode == Keys.F9)
                        {
                            if (selectedrow != -1)
                                ToggleBreakPoint(selectedrow);
                        }
                        else if (e.KeyCode == Keys.F8)
                        {
                            // ModifierKeys must equal Control exactly: Ctrl+F8 runs until the
                            // selected row, while F8 alone, or F8 with Shift and Control, moves
                            // the execution point to that row without running anything.
                            if (ModifierKeys == Keys.Control) ExecuteToSelectedRow();
                            else SetExecutionPointAtSelectedRow();
                        }
                        else if (e.KeyCode == Keys.Space)
                        {
                            ScrollToDebugRowIfNotVisible();
                        }
                    }
                    else
                    {
                        if (e.KeyCode == Keys.F5) CurrentDevice.PlayScenario = false;
                    }
                    break;

                case Design.Programing:
                    break;
            }
        }

        private void ShowDebuggingState()
        {
            // Scrolls to the debug row first, so the elements window is redrawn with the row that
            // matches the values it shows.
            ScrollToDebugRowIfNotVisible();
            windowElements.Refresh();
        }

        /// <summary>
        /// Runs one PlayTick100 on every device whose PlayScenario is set. The execution lights are
        /// cleared before each tick, so only the rows of the latest tick stay lit.
        /// </summary>
        private void timer_play_Tick(object sender, EventArgs e)
        {
            foreach (DEVICE d in PROJECT.Devices)
            {
                if (d.PlayScenario)
                {
                    d.Scenario.ClearExecutionLights();
                    if (d == CurrentDevice)
                    {
                        d.PlayTick100();
                        // Stops when the current device reports error or provider, or when it
                        // reaches a breakpoint. The double negation reads as "error or provider".
                        // Other playing devices keep running whatever their status.
                        if (!(!CurrentDevice.ASMstatus.HasFlag(ASMresult.error) && !CurrentDevice.ASMstatus.HasFlag(ASMresult.provider)) || CurrentDevice.ASMstatus.HasFlag(ASMresult.breakpoint))
                        {
                            d.PlayScenario = false;
                            // The scenario grid is scrolled and redrawn only when play stops;
                            // while playing, the view is not moved on each tick.
                            ShowDebuggingState();
                        }
                    }
                    else if (d.PlayScenario) d.PlayTick100();
                }
            }
        }

        private void ExecuteASM_showState()
        {
            CurrentDevice.ExecuteAsm();
            ShowDebuggingState();
        }

        private void ExecuteToSelectedRow()
        {
            if (dgv_scenario.SelectedRows.Count > 0)
            {
                // Maps the selected grid row to the number of its instruction; -1 means the row
                // holds no instruction, and a fail sound is played instead of running.
                int asmNumber = GetASMnumberFromRowNumber(dgv_scenario.SelectedRows[0].Index);
                if (asmNumber == -1) { Sound.Fail(); return; }
                CurrentDevice.ExecuteScenarioUntilPoint(asmNumber);
                ShowDebuggingState();
            }
        }

        private void ExecuteOneEpisode_showState()
        {
            // Runs the episode of the instruction at PC; a board without steps runs nothing.
            if (asms.Count == 0) return;
            // Uses the episode number of the instruction at PC, so PC must be a valid index into
            // asms.
            CurrentDevice.ExecuteScenarioOneEpisode(asms[PC].episodeNumber);
            ShowDebuggingState();
        }

        private void button_execEpisode_Click(object sender, EventArgs e)
        {
            // With no instructions there is nothing to step, so the button does nothing.
            if (asms.Count == 0) return;
            // A device already in error is not stepped further; only a reset clears that state.
            if (CurrentDevice.ASMstatus.HasFlag(ASMresult.error))
            {
                Sound.Fail();
            }
            else
            {
                ExecuteOneEpisode_showState();
                // Once the scenario has reached its end, the lights of the last episode are
                // cleared, so no row stays lit after the run.
                if (CurrentDevice.ASMstatus.HasFlag(ASMresult.end))
                {
                    CurrentDevice.Scenario.ClearExecutionLights();
                }
            }
        }

        /// <summary>
        /// Clears the lights and resets the debugger of the current device. With a COM connection
        /// it also sends a run command to the selected device index; otherwise, with Control held,
        /// it loads every constant element's K_value into the device's RAM.
        /// </summary>
        private void button_resetDebug_Click(object sender, EventArgs e)
        {
            CurrentDevice.Scenario.ClearExecutionLights();
            CurrentDevice.ResetDebugger();
            if (COMactivation)
            {
                // With no row selected in the device table there is no target for the command, and
                // the method returns before ShowDebuggingState.
                if (devtable.SelectedRows.Count == 0) return;
                // The OK sound plays only when the device answers with ANSWER; any other
                // confirmation is silent.
                if (COM.WriteControl(CONNECTION.BusControlCommand.run, SelectedDeviceIndex, out byte _) == CONNECTION.Confirmation.ANSWER) Sound.Ok();
            }
            else
            {
                if (ModifierKeys.HasFlag(Keys.Control))
                {
                    foreach (var elemName in PROJECT.Elements.Keys)
                    {
                        var elem = PROJECT.Elements[elemName];
                        // Both the A and B values of the RAM entry get the constant, and only
                        // names already present in the device's RAM are set; new entries are never
                        // added.
                        if (elem.Type == KIND.constant && CurrentDevice.RAM.ContainsKey(elemName)) CurrentDevice.RAM[elemName].A = CurrentDevice.RAM[elemName].B = elem.K_value;
                    }
                }
            }
            ShowDebuggingState();
        }

        /// <summary>
        /// Builds a menu below control B with a "USB" item first, in orange, followed by one item
        /// for each serial port name the system reports.
        /// </summary>
        private void ShowCOMportsMenu(Control B)
        {
            List<string> port_names = SerialPort.GetPortNames().ToList();
            var strip = new ContextMenuStrip { ShowCheckMargin = false, ShowImageMargin = true, ImageScalingSize = new Size(16, 16) };
            strip.ItemClicked += Comitem_DropDownItemClicked;
            ToolStripItem usbitem = strip.Items.Add("USB");
            usbitem.BackColor = Color.Orange;
            for (int i = 0; i < port_names.Count; i++)
            {
                ToolStripItem item = strip.Items.Add(port_names[i]);
                item.BackColor = Farbs.menuBackcolor;
                // Each port is tested by opening and closing it once. A port that throws, for
                // example one held by another program, is shown in red but can still be chosen.
                using (Comport port = new Comport())
                {
                    try
                    {
                        port.PortName = item.Text;
                        port.Open();
                        port.Close();
                    }
                    catch { item.ForeColor = Color.Red; }
                }
            }
            strip.Show(B, 0, B.Height);
        }

        private void Comitem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The old link is dropped before the device name changes, so the connection is not
            // kept open under a name it no longer has. The USB item takes this path too.
            COM.Disconnect();
            COM.device = e.ClickedItem.Text;
            COMactivation = true;
        }

        private bool ReadProfileAndPaintRow(int dev)
        {
            ScanedData sdat = PROJECT.Devices[dev].scanedData;
            // Fills the declaration and profile of the device's scanned data from the device at
            // index dev.
            bool profile_obtained = COM.ReadDeviceProfile(dev, out sdat.declaration, out sdat.profile);
            if (profile_obtained && sdat.profile.SuccessfullyCreatedFromCode)
            {
                // Only a profile decoded from the device's code is looked up; its extracted name
                // must be among the files of the hardware folder, otherwise the scan cell later
                // shows a "? " prefix.
                List<string> profilesList = OP.getFileslist(Work.FolderHardware);
                sdat.foundProfileNameInFiles = profilesList.Contains(sdat.profile.extractedName);
            }
            // Only the scan cell of that row is repainted, to show the new state. The result tells
            // whether the read itself succeeded, whether or not the profile could be decoded.
            devtable.InvalidateCell(devtable.Rows[dev].Cells["scan"]);
            return profile_obtained;
        }

        private void CreateDeviceTable()
        {
            // The handler is detached while rows are cleared and added, so that rebuilding the
            // table does not switch the selected device or refill the episode tables part way.
            devtable.SelectionChanged -= devtable_SelectionChanged;
            devtable.Rows.Clear();
            for (int i = 0; i < Common.devicesQty; i++)
            {
                DataGridViewRow row = devtable.Rows[devtable.Rows.Add()];
                row.Cells["pnumber"].Value = i.ToString();
            }
            devtable.SelectionChanged += devtable_SelectionChanged;
        }

        private void devtable_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Row -1 is the header, which keeps its default painting. Every other row index is
            // used directly as an index into PROJECT.Devices.
            if (e.RowIndex == -1) return;
            DEVICE dev = PROJECT.Devices[e.RowIndex];
            ScanedData devSD = dev.scanedData;
            Color foreColor = Farbs.device_foreDefault;
            Font font = devtable.DefaultCellStyle.Font;
            if (e.ColumnIndex == devtable.Columns["pnumber"].Index)
            {
                if (dev.Scenario.Episodes.Count > 0)
                {
                    foreColor = Farbs.device_foreNumHasScenario;
                    // A bold copy of the font is made only for devices with episodes; the check
                    // below disposes only that copy, never the grid's own font.
                    font = new Font(font, FontStyle.Bold);
                }
                MakeString(devtable, e, e.RowIndex.ToString(), foreColor, Color.Empty, font, true, false);
                if (font != devtable.DefaultCellStyle.Font) font.Dispose();
            }
            else if (e.ColumnIndex == devtable.Columns["pdevice"].Index) MakeString(devtable, e, dev.ProfileName, foreColor, Color.Empty);
            else if (e.ColumnIndex == devtable.Columns["scan"].Index)
            {
                // Shows the profile name read from the device. The background is WhiteSmoke unless
                // the device is marked as scanned, and during a drag it marks the source and
                // target rows.
                string s = devSD.profile.extractedName;
                Color coloron = devtable.RowsDefaultCellStyle.BackColor;
                if (!devSD.wasScannedColor) coloron = Color.WhiteSmoke;
                if (dragRowSource != "")
                {
                    // The source row is taken from the low three bits of the first character's
                    // code, so only rows 0 to 7 can be named: '5' has code 53, and 53 & 7 = 5.
                    int rowsource = dragRowSource[0] & 7;
                    if (e.RowIndex == rowsource) coloron = Color.Violet;
                    else if (e.RowIndex == dragRowDest) coloron = Farbs.deviceItemSelector;
                }
                // A device that holds a program gets a color for defrosted or frozen, and a "*"
                // after the name if read protection is on.
                if (devSD.declaration.FlashProgramLength != 0)
                {
                    if (devSD.declaration.Defrosted)
                    {
                        foreColor = Farbs.device_foreProgramed;
                    }
                    else foreColor = Farbs.device_frozen;
                    if (devSD.declaration.ReadProtection) s = s + "*";
                }
                // The "? " prefix marks a profile name with no matching file in the hardware
                // folder; it is left out in observation mode and for an empty name.
                if (!ObservationMode && !devSD.foundProfileNameInFiles && s != "")
                    s = "? " + s;
                MakeString(devtable, e, s, foreColor, coloron);
            }
            else if (e.ColumnIndex == devtable.Columns["pflash"].Index)
            {
                if (showPercentage_flash)
                {
                    // The bar compares the device's flash count with the size given by its
                    // profile. Without a profile or episodes the cell is filled plain.
                    if (dev.ProfileName != "" && dev.Scenario.Episodes.Count > 0)
                    {
                        Color line = Color.BurlyWood;
                        int perc = GetPercentage(dev.flash.Count, dev.Profile.Flash, ref line);
                        DrawPercentBar(e, perc, line, Color.White, Color.Black);
                    }
                    else DrawEmptyImage(e);
                }
                else
                {
                    string text = "";
                    // In text mode this column shows the number of episodes, not the flash size;
                    // the cell stays empty for a device with no episodes.
                    if (dev.Scenario.Episodes.Count > 0) text = dev.Scenario.Episodes.Count.ToString();
                    MakeString(devtable, e, text, foreColor, Color.Empty);
                }
            }
            else if (e.ColumnIndex == devtable.Columns["pram"].Index)
            {
                if (showPercentage_ram)
                {
                    if (dev.ProfileName != "" && dev.RAM.Count > 0)
                    {
                        Color line = Color.YellowGreen;
                        // Each RAM entry counts as 4 units against the profile's RAM. For example
                        // 50 entries against 256 gives 200 / 256 = 78.125, shown as 78%.
                        int perc = GetPercentage(4 * dev.RAM.Count, dev.Profile.RAM, ref line);
                        DrawPercentBar(e, perc, line, Color.White, Color.Black);
                    }
                    else DrawEmptyImage(e);
                }
                else
                {
                    string text = "";
                    if (dev.RAM.Count > 0) text = dev.RAM.Count.ToString();
                    MakeString(devtable, e, text, foreColor, Color.Empty);
                }
            }
            else if (e.ColumnIndex == devtable.Columns["pload"].Index)
            {
                Declaration dd = devSD.declaration;
                // With no declaration nothing is painted here, and the cell keeps its default
                // look.
                if (dd != null)
                {
                    if (showPercentage_load)
                    {
                        if (devSD.profile.SuccessfullyCreatedFromCode)
                        {
                            DrawPercentBar(e, dd.Workload, Color.YellowGreen, Color.White, Color.Black);
                        }
                        else
                        {
                            DrawEmptyImage(e);
                        }
                    }
                    else
                    {
                        string text = "";
                        // Workload is shown with one decimal and the unit ms, so 7 becomes "7.0
                        // ms"; the decimal separator follows the current culture.
                        if (devSD.profile.SuccessfullyCreatedFromCode) text = (1m * dd.Workload / 1).ToString("F1") + " ms";
                        MakeString(devtable, e, text, foreColor, Color.Empty);
                    }
                }
            }
            else if (e.ColumnIndex == devtable.Columns["clock"].Index)
            {
                Declaration dd = devSD.declaration;
                if (dd != null)
                {
                    string text = "";
                    if (devSD.profile.SuccessfullyCreatedFromCode) text = dd.Time;
                    MakeString(devtable, e, text, foreColor, Color.Empty);
                }
            }
            else if (e.ColumnIndex == devtable.Columns["alive"].Index)
            {
                Color backDefault = Color.WhiteSmoke;
                Color forecolor = Color.SteelBlue;
                // Shows "work" in red while the device plays and "stop" otherwise; a right click
                // on this column starts or stops play.
                if (PROJECT.Devices[e.RowIndex].PlayScenario)
                    MakeString(devtable, e, TEXT("work"), Color.Red, backDefault);
                else MakeString(devtable, e, "stop", forecolor, backDefault);
            }
            else if (e.ColumnIndex == devtable.Columns["connect"].Index)
            {
                Color backDefault = Color.WhiteSmoke;
                Color fore = Color.SteelBlue;
                if (PROJECT.Devices[e.RowIndex].connectedToLAN)
                    MakeString(devtable, e, TEXT("connected"), fore, backDefault);
                else MakeString(devtable, e, "", fore, backDefault);
            }
        }

        /// <summary>
        /// Rounds codlen as a percentage of avail, working in decimal so that 100 * codlen cannot
        /// overflow an int. Math.Round uses banker's rounding here, so 12.5 gives 12. A value above
        /// 100 is clamped and turns line red: 300 of 256 gives 117, shown as 100 in red. An avail
        /// of zero or less gives 100 and leaves the color as it was.
        /// </summary>
        private static int GetPercentage(int codlen, int avail, ref Color line)
        {
            int val = 100;
            if (avail > 0) val = (int)Math.Round(100 * (decimal)codlen / avail, 0);
            if (val > 100)
            {
                val = 100;
                line = Color.Red;
            }
            return val;
        }

        private void DrawEmptyImage(DataGridViewCellPaintingEventArgs e)
        {
            Graphics g = e.Graphics;
            // Paints the whole cell in the row template's back color, covering any old bar or
            // text.
            using var brush = new SolidBrush(devtable.RowTemplate.DefaultCellStyle.BackColor);
            g.FillRectangle(brush, e.CellBounds);
        }

        private void DrawPercentBar(DataGridViewCellPaintingEventArgs e, int percent, Color front, Color back, Color textcolor)
        {
            // The bar is inset by 1 pixel on the left and top, and by 1 and 2 on the right and
            // bottom, inside the cell.
            Rectangle r = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 2, e.CellBounds.Height - 3);
            int height = r.Height;
            int width = r.Width;
            Graphics g = e.Graphics;
            Font font = devtable.DefaultCellStyle.Font;
            Color Back = devtable.RowsDefaultCellStyle.BackColor;
            // A selected row keeps its selection color behind the bar, as other cells of the row
            // do.
            if (devtable.Rows[e.RowIndex].Selected) Back = devtable.RowsDefaultCellStyle.SelectionBackColor;
            using Pen gridPen = new Pen(devtable.GridColor);
            using (var backBrush = new SolidBrush(Back)) g.FillRectangle(backBrush, e.CellBounds);
            // The bottom and right grid lines are drawn here because e.Handled, set at the end,
            // turns off the grid's own painting of this cell.
            e.Graphics.DrawLine(gridPen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            e.Graphics.DrawLine(gridPen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
            int marge = 4;
            using SolidBrush BackL = new SolidBrush(back);
            using SolidBrush FrontL = new SolidBrush(front);
            using SolidBrush textL = new SolidBrush(textcolor);
            g.FillRectangle(BackL, r.X, r.Y, width, height);
            // The filled part is inset by marge on each side and sized in whole pixels: with width
            // 60 and 50%, (60 - 8) * 50 / 100 gives 26 pixels.
            g.FillRectangle(FrontL, r.X + marge, r.Y + marge + 1, (width - 2 * marge) * percent / 100, height - 2 * marge - 1);
            using (var frame = new Pen(Color.Black)) g.DrawRectangle(frame, r.X, r.Y, width - 1, height - 1);
            string str = Convert.ToString(percent) + "%";
            SizeF textSizeF = g.MeasureString(str, font);
            // The percentage text is centered in the bar using the size measured in the grid's
            // default font.
            PointF textPointF = new PointF(r.X + (width - textSizeF.Width) / 2, r.Y + (height - textSizeF.Height) / 2);
            g.DrawString(str, font, textL, textPointF);
            e.Handled = true;
        }

        private static void GetSizeForCellDrawing(DataGridViewCellPaintingEventArgs e, out int height, out int width)
        {
            Rectangle r;
            // Insets the cell by 1 pixel on the left and top and by 3 on the right and bottom, and
            // returns only the size.
            r = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
            height = r.Height;
            width = r.Width;
        }

        private void MakeStringDevice(DataGridViewCellPaintingEventArgs e, Color forecolor)
        {
            DataGridViewCell cell = devtable[e.ColumnIndex, e.RowIndex];
            // The cell value is cast to string, so a value that is not a string throws here.
            MakeString(devtable, e, (string)cell.Value, forecolor, Color.Empty);
        }

        private void devtable_SelectionChanged(object sender, EventArgs e)
        {
            // Disposing the form clears this table's selection after the scenario grids are gone.
            if (Disposing) return;
            // Makes sure exactly one row is selected; when none or several are, row 0 is selected,
            // so SelectedRows[0] below has a row.
            if (devtable.SelectedRows.Count != 1) devtable.Rows[0].Selected = true;
            if (Dmode == Design.Debug)
            {
                // Selections are stored for the board being left before the index changes, and
                // the new board's are restored once its tables are filled.
                PROJECT.Devices[SelectedDeviceIndex].winstat.StoreSelections();
                SelectedDeviceIndex = devtable.SelectedRows[0].Index;
                FillEpisodesTwoTables();
                PROJECT.Devices[SelectedDeviceIndex].winstat.ExtractSelections();
            }
            else
            {
                // The formula editor edits an episode of the board left: it is closed first, its
                // edit recorded, or what is typed next would go into a row of the new board.
                if (editorActive) Wmode = auxWindowModes.no;
                SelectedDeviceIndex = devtable.SelectedRows[0].Index;
                // Outside Debug mode the new device gets its ports panel, if shown, and its
                // episode tables, with no selections restored.
                ExtractSelectedDevice();
            }
        }

        private void ExtractSelectedDevice()
        {
            // The ports panel is built only while it is shown.
            if (ShowPortsPanel) CreatePortsPanel();
            FillEpisodesTwoTables();
        }

        private void CreatePortsPanel()
        {
            int height;
            string info = "";
            // A device with no profile, or with a profile file that cannot be loaded, gets a
            // message label instead of the port grid.
            if (CurrentDevice.ProfileName == "") info = TEXT("device is not selected");
            else
            {
                // currentProfile is replaced on every call and loaded from the file named by the
                // device's profile name.
                currentProfile = new PROFILE(CurrentDevice.ProfileName);
                if (!currentProfile.SuccessfullyCreatedFromFile) info = TEXT("profile") + " \"" + CurrentDevice.ProfileName + "\" " + TEXT("not found in files");
            }
            if (info != "")
            {
                // The panel then needs only the height of the close button plus its top margin
                // above and below.
                height = button_closePorts.Height + button_closePorts.Top * 2;
                label_devNotSelected.Parent = panel_ports;
                label_devNotSelected.Location = new Point(10, (height - label_devNotSelected.Height) / 2);
                label_devNotSelected.Text = info;
                label_devNotSelected.Visible = true;
                portsWindow.Visible = false;
            }
            else
            {
                portsWindow.Visible = true;
                label_devNotSelected.Visible = false;
                portsWindow.Rows.Clear();
                portsWindow.Columns.Clear();
                List<string> ordered = currentProfile.PortTemplates.Keys.ToList();
                Font f = new Font(portsWindow.DefaultCellStyle.Font, FontStyle.Bold);
                int elementNameWidth = 20;
                for (int i = 0; i < ordered.Count; i++)
                {
                    // The width of each port name is measured in bold, with 5 pixels extra, and
                    // the widest sets the column width.
                    Size sz = TextRenderer.MeasureText(ordered[i], f);
                    int w = sz.Width + 5;
                    if (w > elementNameWidth) elementNameWidth = w;
                }
                // Number of columns that fit, at least as wide as the longest port name plus 5
                // pixels, with a floor of 20 pixels; at least one, for a port name wider than the
                // window.
                int columnsCount = Math.Max(1, portsWindow.Width / elementNameWidth);
                for (int i = 0; i < columnsCount; i++)
                {
                    DataGridViewColumn clnm = portsWindow.Columns[portsWindow.Columns.Add("portcolumn" + i.ToString(), "")];
                    clnm.Width = portsWindow.Width / columnsCount;
                }
                // Rows are rounded up: 10 ports in 4 columns give 10 / 4 = 2, plus 1 for the
                // remainder, so 3 rows.
                int rowsCount = ordered.Count / columnsCount;
                if (ordered.Count % columnsCount > 0) rowsCount++;
                // The handler is detached while rows are added, so building the grid does not run
                // portsWindow_SelectionChanged.
                portsWindow.SelectionChanged -= portsWindow_SelectionChanged;
                portsWindow.Rows.Add(rowsCount);
                portsWindow.SelectionChanged += portsWindow_SelectionChanged;
                int x = 0;
                int y = 0;
                for (int i = 0; i < ordered.Count; i++)
                {
                    // The indexer takes column, then row: x counts rows and y columns, so names
                    // fill the grid down each column. With 10 names in 3 rows the columns hold 3,
                    // 3, 3 and 1.
                    portsWindow[y, x].Value = ordered[i];
                    x++;
                    if (x == portsWindow.Rows.Count)
                    {
                        x = 0;
                        y++;
                    }
                }
                for (int i = 0; i < portsWindow.Columns.Count; i++)
                {
                    for (int j = 0; j < portsWindow.Rows.Count; j++)
                    {
                        portsWindow[i, j].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        portsWindow[i, j].Style.SelectionBackColor = Farbs.backPortsSelected;
                        portsWindow[i, j].Style.BackColor = portsWindow.BackgroundColor;
                        portsWindow[i, j].Style.ForeColor = Farbs.forePortsFree;
                        portsWindow[i, j].Style.SelectionForeColor = Farbs.forePortsFree;
                        // Slots with no port take the grid's background as their back color and
                        // selection fore color.
                        if (portsWindow[i, j].Value == null)
                        {
                            portsWindow[i, j].Style.SelectionForeColor = portsWindow[i, j].Style.BackColor = portsWindow.BackgroundColor;
                        }
                    }
                }
                // The grid is made exactly tall enough for all rows, using the height of the first
                // row for every row.
                portsWindow.Height = portsWindow.Rows.Count * portsWindow.Rows[0].Height;
                height = portsWindow.Height + portsWindow.Top * 2;
            }
            // Sets the lower splitter panel to exactly the height of the ports panel, both as its
            // minimum and through the splitter distance.
            splitter_H3.Panel2MinSize = height;
            splitter_H3.SplitterDistance = splitter_H3.Height - height;
            panel_ports.Height = height;
            // Runs in both cases, after currentProfile may have been replaced, so the profile's
            // port templates point to the project's elements.
            Project.SetElementsReferencesInProfilePortTemplates();
        }

        private void devtable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header rows and observation mode are ignored. A double click on the device column
            // removes the profile from that row's device and marks the project for saving.
            if (e.RowIndex < 0 || ObservationMode) return;
            if (e.ColumnIndex == devtable.Columns["pdevice"].Index)
            {
                RequestSave = true;
                PROJECT.Devices[e.RowIndex].ProfileName = "";
                // Rebuilds for the selected device, which need not be the row that was
                // double-clicked.
                ExtractSelectedDevice();
                windowElements.Refresh();
            }
        }

        /// <summary>
        /// When set, hides every device with no profile name and makes the table just tall enough
        /// for the visible rows plus the header. With 3 visible rows of 22 pixels and a 25-pixel
        /// header that gives 91. The splitter follows that height, plus the program button panel
        /// when it is shown, and is fixed so it cannot be dragged.
        /// </summary>
        private bool HideUnusedDevices { get => _hideUnusedDevices; set { _hideUnusedDevices = value; 
            int numberOfVisibleRowsInDeviceTable = 0; for (int i = 0; i < Common.devicesQty; i++) 
            { bool visibility = !(value && PROJECT.Devices[i].ProfileName == ""); devtable.Rows[i].Visible = visibility; if (visibility) numberOfVisibleRowsInDeviceTable++; } 
            devtable.Height = devtable.Rows[0].Height * numberOfVisibleRowsInDeviceTable + devtable.ColumnHeadersHeight; splitter_H2.SplitterDistance = devtable.Height; 
            if (panel_progButtons.Visible) splitter_H2.SplitterDistance += panel_progButtons.Height; splitter_H2.IsSplitterFixed = true; } }

        private void devtable_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            int rownumber = e.RowIndex;
            // A click on a header switches the display mode of that column and plays a sound.
            // Headers without a mode return silently.
            if (rownumber == -1)
            {
                if (devtable.Columns[e.ColumnIndex].Name == "pdevice")
                {
                    HideUnusedDevices = !HideUnusedDevices;
                }
                else if (devtable.Columns[e.ColumnIndex].Name == "pram")
                {
                    showPercentage_ram = !showPercentage_ram;
                }
                else if (devtable.Columns[e.ColumnIndex].Name == "pflash")
                {
                    showPercentage_flash = !showPercentage_flash;
                }
                else if (devtable.Columns[e.ColumnIndex].Name == "pload")
                {
                    showPercentage_load = !showPercentage_load;
                }
                else if (devtable.Columns[e.ColumnIndex].Name == "scan")
                {
                    scaningIsVisible = !scaningIsVisible;
                }
                else return;
                Sound.Pik1();
                return;
            }
            DEVICE dev = PROJECT.Devices[rownumber];
            if (e.Button == MouseButtons.Left)
            {
                if (e.ColumnIndex == devtable.Columns["pnumber"].Index)
                {
                }
                else if (e.ColumnIndex == devtable.Columns["scan"].Index)
                {
                    // Clears the scanned mark of every device, so all scan cells turn WhiteSmoke
                    // on their next paint.
                    foreach (DEVICE d in PROJECT.Devices) d.scanedData.wasScannedColor = false;
                    // The index of the pressed scan cell is kept only for a profile decoded from
                    // code and outside observation mode; otherwise it is -1.
                    if (!ObservationMode && dev.scanedData.profile.SuccessfullyCreatedFromCode) scanCellPressedIndex = rownumber;
                    else scanCellPressedIndex = -1;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (!ObservationMode)
                {
                    if (e.ColumnIndex == devtable.Columns["pnumber"].Index)
                    {
                        // Swapping scenarios and choosing a profile are offered only in Create
                        // mode; the clock menu is offered in every mode.
                        if (Dmode == Design.Create) ShowScenarioSwapingMenu(e);
                    }
                    else if (e.ColumnIndex == devtable.Columns["pdevice"].Index)
                    {
                        if (Dmode == Design.Create) ShowProfileSelectionMenu(e);
                    }
                    else if (e.ColumnIndex == devtable.Columns["clock"].Index)
                    {
                        ShowTimeSyncMenu(e);
                    }
                    else if (e.ColumnIndex == devtable.Columns["scan"].Index)
                    {
                        if (dev.scanedData.profile.SuccessfullyCreatedFromCode)
                        {
                            // Keeps the scanned name so the scan menu can save under it.
                            savingProfile_name = dev.scanedData.profile.extractedName;
                            ShowScanDevicesMenu(e);
                        }
                    }
                    if (e.ColumnIndex == devtable.Columns["alive"].Index)
                    {
                        // A device with an empty scenario cannot be started and gives a fail
                        // sound; otherwise each right click switches play on or off.
                        if (PROJECT.Devices[e.RowIndex].emptyScenario) Sound.Fail();
                        else
                        {
                            PROJECT.Devices[e.RowIndex].PlayScenario ^= true;
                            Sound.Pik1();
                        }
                    }
                    if (e.ColumnIndex == devtable.Columns["connect"].Index)
                    {
                        // Each right click switches the device's LAN connected flag, which the
                        // column shows as "connected" or empty.
                        PROJECT.Devices[e.RowIndex].connectedToLAN ^= true;
                        Sound.Pik1();
                    }
                }
            }
        }

        private void Devtable_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ends any drag started in the table: the cursor confinement is released, and the
            // pressed scan cell and drag source are reset.
            Cursor.Clip = Rectangle.Empty;
            scanCellPressedIndex = -1;
            dragRowSource = "";
        }

        private void ShowScenarioSwapingMenu(DataGridViewCellMouseEventArgs e)
        {
            // Remembers the row that opened the menu, which the click handler later reads as the
            // first device of the swap.
            devNumber_fromMenu = e.RowIndex;
            var strip = new ContextMenuStrip { ShowCheckMargin = false, ShowImageMargin = false };
            ToolStripMenuItem mainitem = (ToolStripMenuItem)strip.Items.Add(TEXT("swap the scenario places") + " \"" + e.RowIndex.ToString() + "\" " + TEXT("and"), imageList_frost.Images[3]);
            mainitem.DropDownItemClicked += SwapScenarios_DropDownItemClicked;
            // Height of the drop down measured before any item is added; it later becomes the drop
            // down's width.
            int height = mainitem.DropDown.Height;
            for (int i = 0; i < Common.devicesQty; i++)
            {
                // Every other device is offered, shown by its number image, with its index kept in
                // Tag for the click handler.
                if (i == devNumber_fromMenu) continue;
                ToolStripItem item = mainitem.DropDownItems.Add("");
                item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                item.Image = imageList_numbers.Images[i];
                item.Height = mainitem.DropDown.Height / 8;
                item.Tag = i;
            }
            int height1 = mainitem.DropDown.Height;
            // With AutoSize off, the drop down keeps the width and height set here instead of
            // sizing itself to its items.
            mainitem.DropDown.AutoSize = false;
            mainitem.DropDown.Width = height;
            mainitem.DropDown.Height = height1;
            Rectangle cellbounds = devtable.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            strip.Show(devtable, cellbounds.X, cellbounds.Y + cellbounds.Height);
        }

        private void SwapScenarios_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            RequestSave = true;
            int devA0 = devNumber_fromMenu;
            // Both scenarios are rebuilt from each other's text, not moved as objects, so each
            // device gets a new SCENARIO parsed from the other's text.
            int devB0 = (int)e.ClickedItem.Tag;
            string scenarioOnA = PROJECT.Devices[devA0].Scenario.Text;
            string scenarioOnB = PROJECT.Devices[devB0].Scenario.Text;
            PROJECT.Devices[devA0].Scenario = new SCENARIO(scenarioOnB);
            PROJECT.Devices[devB0].Scenario = new SCENARIO(scenarioOnA);
            // Selecting the target row can switch the current device through
            // devtable_SelectionChanged.
            devtable.Rows[devB0].Selected = true;
            // The grid is refilled also when the target row was selected already.
            FillEpisodesTwoTables();
            // The change is logged with both device numbers, for example "2 <-> 5".
            StoreCurrentEvent(MessageType.change, devA0 + " <-> " + devB0);
            Sound.Ok();
        }
    }
}
