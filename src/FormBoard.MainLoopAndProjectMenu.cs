/*
 * Keeps the board window in step with the project, the connection and the selected mode through a
 * periodic timer. Each tick copies episode text into the two scenario grids, reconnects or
 * disconnects the port, enables buttons, applies the filter buttons to row visibility, rebuilds
 * tooltips and shows the debug stack and assembler status. Every scenario grid row carries an
 * EpisodeDescriptor in its Tag. FillEpisodesTwoTables writes those tags, and the tick handler and
 * the row helpers cast them, so the grids must be filled through it before the timer reads them.
 * The rest of the file handles the project menu (select, create, clone, delete), the extras menu
 * (language, sound, hints), and small helpers for column visibility, hit testing and selection
 * bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using System.Security.Cryptography;
using System.Resources;
using libR5;

using Message = libR5.mWindow;
using Sound = libR5.Sound;

namespace base5
{
    public partial class FormBoard : eForm
    {
        /******************** главный цикл **********************/
        private void timer_status_Tick(object sender, EventArgs e)
        {
            // Both loops below reuse these two locals.
            EpisodeDescriptor ed;
            libR5.EPISODE epi;

            // In Debug mode the asm rows carry their parent episode's descriptor, so they get the
            // same episode text in the "formula" column.
            foreach (DataGridViewRow R in dgv_scenario.Rows)
            {
                ed = (EpisodeDescriptor)R.Tag;
                epi = ed.episode;
                R.Cells["formula"].Value = epi.Text;
            }

            // FillEpisodesTwoTables fills the second grid only outside Debug mode, so in Debug
            // this loop has no rows to visit.
            foreach (DataGridViewRow R in dgv_scenario2.Rows)
            {
                ed = (EpisodeDescriptor)R.Tag;
                epi = ed.episode;
                R.Cells["formula2"].Value = epi.Text;
            }
            // The tooltip component follows the global flag on every tick, so toggling it from the
            // extras menu takes effect within one tick.
            toolTip1.Active = libR5.Common.tooltipsON;
            PrintTipForCurrentControl();
            
            // In Create mode, error marks and pass levels are recomputed on every tick. The error
            // filter button is shown only while the scenario has a syntax error; hidden, it filters
            // nothing.
            if (Dmode == FormBoard.Design.Create)
            {
                Project.MarkEpisodesErrors_createRAMlists();
                CurrentScenario.ReorderPassLevels();
                toolStripButton_filterErrors.Visible = CurrentScenario.syntaxError;
                if (!CurrentScenario.syntaxError) toolStripButton_filterErrors.state = FilterState.No;
            }

            if (currentTimeItem != null)
            {
                // The clock text is padded with seven leading spaces.
                currentTimeItem.Text = "       " + RTCC.GetCurrentClock();
            }

            this.Text = "v. " + Common.progVersion;

            
            toolStripMenuItem_Pname.Text =  Project.Name;

            // The scan timer runs only while the port is open.
            timer_scan.Enabled = COM.Opened;
            // While activated and not open, every tick shows the connecting label and calls
            // Connect again, so reconnection is retried once per tick. While open, the baud rate
            // is shown and the unplug check runs.
            if (COM.activated)
            {
                if (!COM.Opened)
                {
                    label_baudrate.Text = base.TEXT("connecting") + "...";
                    COM.Connect();
                }
                else
                {
                    label_baudrate.Text = libR5.CONNECTION.Baudrate.ToString();
                    COM.DisconnectIfDeviceIsUnplugged();
                }
            }
            else
            {
                // When not activated, Disconnect is called on every tick and each device's
                // wasScannedColor flag is cleared.
                COM.Disconnect();
                foreach (DEVICE d in libR5.PROJECT.Devices)
                    d.scanedData.wasScannedColor = false;
            }

            label_baudrate.Visible = COM.activated;

            // проверяем кнопки верхнего горизонтального ряда
            string scaned = libR5.PROJECT.Devices[SelectedDeviceIndex].scanedData.profile.extractedName;
            // Reading needs an open port, no observation mode and a scanned profile that was built
            // successfully from code. Writing also needs the device's project profile name to
            // equal the scanned name.
            bool IsCorrect = libR5.PROJECT.Devices[SelectedDeviceIndex].scanedData.profile.SuccessfullyCreatedFromCode;

            bool sameProfileName = libR5.PROJECT.Devices[SelectedDeviceIndex].ProfileName == scaned;

            button_readLAN.Enabled = COM.Opened && !ObservationMode  && IsCorrect;
            
            button_writeFlash.Enabled = COM.Opened && !ObservationMode && IsCorrect && sameProfileName;

            button_observe.Enabled = COM.Opened;
            
            // The header of the "line" column shows the count of visible rows. For example, 10
            // rows with 3 hidden by filters gives "7". In Debug mode the visible asm rows are
            // counted too.
            int num = 0;
            for (int i = 0; i < dgv_scenario.Rows.Count; i++) 
                if (dgv_scenario.Rows[i].Visible) num++;
            
            dgv_scenario.Columns["line"].HeaderText = num.ToString();

            // счетчик строк в окне элементов
            visibleElementsRows= 0;
            foreach (DataGridViewRow R in windowElements.Rows) if (R.Visible) visibleElementsRows++;
            windowElements.Columns["icon"].HeaderText = visibleElementsRows.ToString(); 

            // Commenting needs at least one selected scenario row.
            button_comment.Enabled = dgv_scenario.SelectedRows.Count > 0;


            // Visibility is recomputed on every tick, so a change to a filter button shows up
            // without a separate event handler.
            SetEpisodesVisibilityByFilters();
            SetElementsVisibilityByFilters();
            #region highlight filters if some are active
            // The show-filters button is highlighted when any filter in Chron.filters has a state
            // other than No.
            bool enable = false;
            foreach (ToolStripButton_Filter s in libR5.Chron.filters)
                if (s.state != FilterState.No) { enable = true; break; }
            if (enable) toolStripButton_showFilters.BackColor = colorFiltersActive;
            else toolStripButton_showFilters.BackColor = System.Drawing.Color.Transparent;
            #endregion
            #region скрипты
            // The image index comes from two flags: collapsed and horizontal gives 0, collapsed
            // and vertical gives 2, expanded and horizontal gives 1, expanded and vertical gives
            // 3.
            if (splitter_V2.Panel2Collapsed)
            {
                if (splitter_V2.Orientation == Orientation.Horizontal)
                    button_splitScenario.Image = imageList_split.Images[0];
                else
                    button_splitScenario.Image = imageList_split.Images[2];
            }
            else
            {
                if (splitter_V2.Orientation == Orientation.Horizontal)
                    button_splitScenario.Image = imageList_split.Images[1];
                else
                    button_splitScenario.Image = imageList_split.Images[3];
            }

            #endregion

            // ChronPointer indexes the chronology list. Undo is possible above 0 and redo below
            // the last entry. For example, 5 entries with the pointer at 2 enables both.
            button_chronologyUp.Enabled = ChronPointer > 0;
            button_chronologyDown.Enabled = ChronPointer < chronology.Count - 1;

            // The asm step number column appears only in Debug mode.
            dgv_scenario.Columns["asmnum"].Visible = Dmode == FormBoard.Design.Debug;
            

            // Offline means the port is closed and observation is off. The RAM and flash columns
            // show only offline in Create mode, and the load, clock and scan columns only when not
            // offline.
            bool offline = COM.Opened == false && ObservationMode == false;

            devtable.Columns["pram"].Visible = offline && Dmode == FormBoard.Design.Create;
            devtable.Columns["pflash"].Visible = offline && Dmode == FormBoard.Design.Create;
            devtable.Columns["pload"].Visible = !offline;
            devtable.Columns["clock"].Visible = !offline;
            devtable.Columns["pdevice"].Visible = true;
            devtable.Columns["scan"].Visible = !offline;
            devtable.Columns["alive"].Visible = Dmode == FormBoard.Design.Debug;
            devtable.Columns["connect"].Visible = Dmode == FormBoard.Design.Debug;

            // Each call ANDs the mode condition with the user's per-column hide setting, so a
            // hidden column stays hidden in every mode.
            SetElementsColumnVisibility("icon", Dmode == FormBoard.Design.Create);
            SetElementsColumnVisibility("brief", true);
            SetElementsColumnVisibility("devnum", Dmode == FormBoard.Design.Create || Dmode == FormBoard.Design.Debug || Dmode == FormBoard.Design.Programing);
            SetElementsColumnVisibility("unit", Dmode == FormBoard.Design.Create);
            SetElementsColumnVisibility("past", Dmode == FormBoard.Design.Debug);

            SetElementsColumnVisibility("value", Dmode == FormBoard.Design.Debug || ObservationMode);
            SetElementsColumnVisibility("port", Dmode == FormBoard.Design.Create);
            SetElementsColumnVisibility("watch", Dmode == FormBoard.Design.Debug);
            // The same elementSelectionFilter entry supplies the type button text and icon, the
            // port filter text and icon, and the add-element tip.
            button_typeVK.Text = elementSelectionFilter;
            button_typeVK.Image = libR5.ELEMENT.IconAndText[elementSelectionFilter].icon;
            toolStripButton_filterPorts.Text = libR5.ELEMENT.IconAndText[elementSelectionFilter].text;
            toolStripButton_filterPorts.Image = libR5.ELEMENT.IconAndText[elementSelectionFilter].icon;
            toolStripButton_filterDevices.Text = base.TEXT("device") + " " + SelectedDeviceIndex;
            ReplaceTipMessage(button_addElement, base.TEXT("add new element")+" \""+ libR5.ELEMENT.IconAndText[elementSelectionFilter].text +"\"");
            // The delete tip includes the current number of selected element rows.
            ReplaceTipMessage(button_deleteElement, base.TEXT("delete selected elements") + " (" + windowElements.SelectedRows.Count.ToString() + ")");
            ReplaceTipMessage(button_readLAN, base.TEXT("read project text from device") + devNumberWithQuotes);
            ReplaceTipMessage(button_writeFlash, base.TEXT("write project to device") + devNumberWithQuotes);
           
            // This is the number of entries after the pointer. With 5 entries and the pointer at 2
            // it gives 5 - 2 - 1 = 2.
            int redoSteps = chronology.Count - ChronPointer - 1;
            ReplaceTipMessage(button_chronologyUp, base.TEXT("cancel changes") + " (" + ChronPointer.ToString() + ")\n" + libR5.Syntax.RightButtonText + base.TEXT("return to session beginning"));
            ReplaceTipMessage(button_chronologyDown, base.TEXT("return changes") + "(" + redoSteps.ToString() + ")\n" + libR5.Syntax.RightButtonText + base.TEXT("move to latest changes"));

            // These tool strip items take their tip from tipsB, or an empty tip when tips are off
            // or no entry exists.
            SetTipIfEnabled(toolStripButton_saveRequest);
            SetTipIfEnabled(toolStripButton_portsPanel);
            SetTipIfEnabled(toolStripButton_showFilters);
            SetTipIfEnabled(toolStripButton_chronology);
            SetTipIfEnabled(toolStripButton_FilterChangedElements);
            SetTipIfEnabled(toolStripButton_filterComments);
            SetTipIfEnabled(toolStripButton_filterDevices);
            SetTipIfEnabled(toolStripButton_filterElements);
            SetTipIfEnabled(toolStripButton_filterErrors);
            SetTipIfEnabled(toolStripButton_filterPorts);
            SetTipIfEnabled(toolStripButton_filterUsed);
            SetTipIfEnabled(toolStripButton_resetElementsFilters);
            SetTipIfEnabled(toolStripButton_resetScenarioFilters);

            // DIFFERENT MODES
            if (Dmode == FormBoard.Design.screen)
            {
                // The save-screen tip names the screen and the project only while
                // requestScreenSave is set; otherwise it is emptied.
                if (requestScreenSave) ReplaceTipMessage(button_saveScreen, base.TEXT("save menu") + " \"" + EditBox_screenName.Text + "\" " + base.TEXT("in the project") + " \"" + Project.Name + "\"");
                else ReplaceTipMessage(button_saveScreen, "");
            }

            // While tablet adjustment is on and the demo tablet is open, the selected group and
            // page are pulled from demoConsole into the form on every tick.
            if (tabletAdjust)
            {
                if (DemoTabletOpened)
                {
                    if (selectedTabletGroup != demoConsole.selectedTabletGroup)
                        selectedTabletGroup = demoConsole.selectedTabletGroup;

                    if (selectedTabletPage != demoConsole.selectedTabletPage)
                        selectedTabletPage = demoConsole.selectedTabletPage;
                }
            }

            // The screen panel is usable only while a menu table row is selected.
            panel_screen8.Enabled = menuTable.SelectedRows.Count > 0;

            
            // With no episodes, only the insert button stays visible in the scenario panel. The
            // insert button itself needs a project with a non-empty name, and every element panel
            // button follows its visibility.
            foreach (Control C in panel_scenButtons.Controls) C.Visible = CurrentScenario.Episodes.Count > 0 || C == button_insertEpisode;
            button_insertEpisode.Visible = Project != null && Project.Name != null && Project.Name != "";

            foreach (Control C in panel_elementButtons.Controls) C.Visible = button_insertEpisode.Visible;
            if (ShowPortsPanel) portsWindow.Refresh();

            // The grids are repainted on every tick so that cell values set above appear without
            // waiting for other invalidation.
            dgv_scenario.Refresh();
            dgv_scenario2.Refresh();
            devtable.Refresh();
            windowElements.Refresh();

            
            // Stepping and assembler setting are disabled while the scenario plays. The play
            // button swaps image, color and text between the playing and stopped states.
            button_stepEpisode.Enabled = !CurrentDevice.PlayScenario;
            button_stepOperation.Enabled = !CurrentDevice.PlayScenario;
            button_setAsm.Enabled = !CurrentDevice.PlayScenario;
            if (CurrentDevice.PlayScenario) { button_playScenario.Image = imageList_debug.Images[1]; button_playScenario.BackColor = libR5.Farbs.debugBreakpoint; button_playScenario.Text = "rest"; }
            else { button_playScenario.Image = imageList_debug.Images[0]; button_playScenario.BackColor = button_stepEpisode.BackColor; button_playScenario.Text = "dance"; }
            stackWindow.Visible = ShowStackWindow && !CurrentDevice.PlayScenario;
            // The stack view is rebuilt only when its row count differs from wStack.position + 1.
            // Each value is divided by 10 as a decimal, so 125 shows as 12.5. The height is the
            // row count times the template height, or 0 when empty.
            if (stackWindow.Rows.Count != (wStack.position + 1))
            {
                stackWindow.Rows.Clear();
                for (int i = 0; i < wStack.position + 1; i++) { stackWindow.Rows.Add(wStack.P[i] / 10m); }
                int h = 0;
                if (stackWindow.Rows.Count > 0) h = stackWindow.Rows.Count * stackWindow.RowTemplate.Height;
                stackWindow.Height = h;
            }
            label_asmStatus.Visible = !CurrentDevice.PlayScenario;
            // Each status part ends with a comma, and TrimEnd strips the trailing commas and
            // spaces. For example, STACK_ERROR with FINISH builds "stack error, PC=0," and shows
            // "stack error, PC=0".
            string s1 = "";
            if (CurrentDevice.ASMstatus.HasFlag(libR5.ASMresult.STACK_ERROR)) s1 += "stack error, ";
            if (CurrentDevice.ASMstatus.HasFlag(libR5.ASMresult.FINISH)) s1 += "PC=0,";
            if (CurrentDevice.ASMstatus.HasFlag(libR5.ASMresult.INTERRUPTED)) s1 += "stop at line "+PC+" ,";
            if (CurrentDevice.ASMstatus.HasFlag(libR5.ASMresult.WATCH_STOP)) s1 += CurrentDevice.watchStop + "  " + libR5.PROJECT.Elements[CurrentDevice.watchStop].W.Text + " ,";
            label_asmStatus.Text = s1.TrimEnd(',', ' ');


            // While the search panel is open, the reference list is rebuilt each tick. Replace-all
            // is enabled only if the find text is a known reference, the replacement is non-empty
            // and the two texts differ. The tip explains which of these conditions blocks it.
            if (panel_search.Visible)
            {
                CreateReferencesListFromFormulas();

                bool existsName = searchList.Contains(comboBox_find.Text);
                button_replaceAll.Enabled = existsName && comboBox_find.Text != textBox_replace.Text && textBox_replace.Text != "";
                string tipHint = "";
                if (existsName)
                {
                    if (textBox_replace.Text != "") tipHint = base.TEXT("replace") + ": " + comboBox_find.Text + " -> " + textBox_replace.Text;
                    else tipHint = base.TEXT("rename to what")+"?..";
                }
                else tipHint = "\"" + comboBox_find.Text + "\" " + base.TEXT("does not exist") + "\n"+ base.TEXT("select reference to rename");
                ReplaceTipMessage(button_replaceAll, tipHint);
            }
            // The sensor view is redrawn on every tick in sensor mode.
            if (Dmode == FormBoard.Design.sensor)  DrawSensor();
    
        }
        /*****************************************************************************************/
        
        void SetElementsColumnVisibility(string col, bool b)
        {
            // A column shows only if the user has not hidden it and the caller's mode condition is
            // true.
            windowElements.Columns[col].Visible = ElementsTableColumnIsVisible(col) && b;
        }
        /*****************************************************************************************/

        bool ElementsTableColumnIsVisible(string name)
        {
            // A null Tag means visible. A string Tag hides the column only when it equals "no",
            // which SetColumnsVisibilityInElementsWindow_FromFile writes.
            bool result = windowElements.Columns[name].Tag == null;
            if (!result) result = (string)windowElements.Columns[name].Tag != "no";
            return result;
        }
        
        #region вынести-унести 


        /*****************************************************************************************/
        void SetColumnsVisibilityInElementsWindow_FromFile()
        {
            // The config value is a bit mask where bit i hides column i. For example, "5" hides
            // columns 0 and 2. If parsing fails, hide stays 0 and nothing is hidden.
            string shide = libR5.OP.getParameterFromGeneralConfigFile("eColumnsHide:");
            int hide;
            int.TryParse(shide, out hide);
            for (int i = 0; i < windowElements.Columns.Count; i++)
            {
                if ((hide & (1 << i)) > 0)
                    windowElements.Columns[i].Tag = "no";
            }
        }
        /*****************************************************************************************/
        libR5.EPISODE EpisodeFromDgvRow(int row)
        {
            // This assumes the row's Tag holds an EpisodeDescriptor, which FillEpisodesTwoTables
            // sets for every row.
            return ((EpisodeDescriptor)dgv_scenario.Rows[row].Tag).episode;
        }
        /*****************************************************************************************/
        void SetEpisodesVisibilityByFilters()
        {
            // The element-based episode filters are not offered in Debug mode.
            toolStripButton_filterElements.Visible = Dmode != FormBoard.Design.Debug;
            toolStripButton_FilterChangedElements.Visible = Dmode != FormBoard.Design.Debug;
            for (int i = 0; i < dgv_scenario.Rows.Count; i++)
            {
                DataGridViewRow D = dgv_scenario.Rows[i];
                libR5.EPISODE ep = EpisodeFromDgvRow(i);
                // In Create and Programing modes a row is visible only if all four filter checks
                // pass. Modes not listed here leave row visibility as it was.
                if (Dmode == FormBoard.Design.Create || Dmode == FormBoard.Design.Programing)
                {

                    // Each check pairs a filter button with the episode condition it tests:
                    // formula use, formula assignment, an error on a non-comment episode, and not
                    // being a comment.
                    bool displayByElementsSelection = GetFiltersEnableStatus(toolStripButton_filterElements, ep.foundSelectedElements_usedInFormula);
                    bool displayByElementsChange = GetFiltersEnableStatus(toolStripButton_FilterChangedElements, ep.foundSelectedElements_setInFormula);
                    bool displayByErrors = GetFiltersEnableStatus(toolStripButton_filterErrors, ep.Error && !ep.IsComment);
                    bool displayByComments = GetFiltersEnableStatus(toolStripButton_filterComments, !ep.IsComment);

                    D.Visible = displayByErrors && displayByElementsSelection && displayByComments && displayByElementsChange;
                }
                else if (Dmode == FormBoard.Design.Debug)
                {
                    EpisodeDescriptor ed = (EpisodeDescriptor)D.Tag;
                    // In Debug mode an asm row shows if all asm rows are enabled or if it is the
                    // step at PC, so the current step stays visible. Formula rows follow only the
                    // comment filter.
                    if (ed.rowtype == FormBoard.EpisodeRowType.asm)
                        D.Visible = CurrentDevice.ShowASMrowsInScenarioTable || ed.asmnum == PC;
                    else
                        D.Visible = GetFiltersEnableStatus(toolStripButton_filterComments, !ep.IsComment);
                }
            }
        }
        /*****************************************************************************************/
        void SetElementsVisibilityByFilters()
        {
            // Elements follow four checks: device, type, usage and watch.
            for (int i = 0; i < windowElements.Rows.Count; i++)
            {
                DataGridViewRow r = windowElements.Rows[i];
                libR5.ELEMENT El = elementFromRow(r);

                // Device matching compares the element's Device with the index of the first
                // selected device row, and it is false when no device row is selected.
                bool b1 = devtable.SelectedRows.Count > 0 && El.Device == devtable.SelectedRows[0].Index;
                bool b2 = El.TypeText == elementSelectionFilter;
                
                bool b3 = El.isUsedInFormulas;

                bool byPorts = GetFiltersEnableStatus(toolStripButton_filterPorts, b2);
                bool byUsed = GetFiltersEnableStatus(toolStripButton_filterUsed, b3);
                bool byDevices = GetFiltersEnableStatus(toolStripButton_filterDevices, b1);
                // When hideWatchesFilter is set, only elements with a non-empty savedValue stay
                // visible.
                bool watchFilter = !hideWatchesFilter || El.savedValue != "";
                r.Visible = byPorts && byDevices && byUsed && watchFilter ;
            }
        }
        /*****************************************************************************************/

        void SetTipIfEnabled(ToolStripItem C)
        {
            // With tips off, every item gets an empty tip. Otherwise the item gets its tipsB
            // entry, or an empty tip when it has none.
            if (!Common.tooltipsON) C.ToolTipText = ""; else
                if (tipsB.ContainsKey(C)) C.ToolTipText = tipsB[C];
                else C.ToolTipText = "";
        }
        /*****************************************************************************************/

        public void PrintTipForCurrentControl()
        {
            // A non-empty cellTip wins over any control under the cursor.
            if (cellTip != "")
            { richTextBox_tips.Text = cellTip; return; }
            Form f = this;
            Control t = null;
            Point cursorPos = Cursor.Position;
            // Cursor.Position is in screen coordinates, so the control is searched only when the
            // cursor lies within the form's bounds.
            if (f.Bounds.Contains(cursorPos)) t = OP.FindControlAtPoint(f, f.PointToClient(cursorPos));
            // Over the formula editor the panel shows the current episode's error text, and nothing
            // when the scenario grid has no current cell.
            if (t == editBox_Formula)  
            {
                EPISODE EP = dgv_scenario.CurrentCell == null ? null : EpisodeFromDgvRow(dgv_scenario.CurrentCell.RowIndex);
                richTextBox_tips.Text = EP == null ? "" : EP.ErrorText;
            }
            else
            {
                if (t != null)
                {
                    // Control tips are checked first. For a MenuStrip or ToolStrip, the item under
                    // the cursor supplies the tip from tipsB. The exact GetType comparison means
                    // derived strip types do not match here.
                    if (tips.ContainsKey(t)) { richTextBox_tips.Text = tips[t]; return; }
                    // поиск пунктов меню
                    if (t.GetType() == typeof(MenuStrip) || t.GetType() == typeof(ToolStrip))
                    {
                        Point loc = t.PointToClient(Cursor.Position);
                        foreach (ToolStripItem I in ((ToolStrip)t).Items)
                        {

                            if (I.Bounds.Contains(loc))
                            {
                                if (tipsB.ContainsKey(I)) richTextBox_tips.Text = tipsB[I];
                                else richTextBox_tips.Text = "";
                                return;
                            }
                        }
                        // When the cursor is over a strip but not over any item, the method
                        // returns and leaves the panel's previous text in place.
                        return;
                    }
                }
                // A control with no tip, or no control at all, clears the panel.
                richTextBox_tips.Text = "";
            }
        }
        /*****************************************************************************************/

        static bool HitTestDGV(DataGridView dgv, Point p, out string column, out int rowIndex, out bool header)
        {
            // The method returns true with the column name and header false when the hit lands in
            // a column. Below the header band with no column it returns false. Within the header
            // band it walks the visible columns and adds up their widths to find the one under X;
            // for widths 40 and 60, X = 70 selects the second column. Past the last column it
            // returns true with an empty name.
            column = "";
            header = false;
            DataGridView.HitTestInfo info = dgv.HitTest(p.X, p.Y);
            rowIndex = info.RowIndex;
            if (info.ColumnIndex != -1)
            {
                column = dgv.Columns[info.ColumnIndex].Name;
                return true;
            }
            if (p.Y >= dgv.ColumnHeadersHeight) return false;
            int x = 0;
            foreach (DataGridViewColumn col in dgv.Columns)
                if (col.Visible)
                {
                    x += col.Width;
                    if (p.X < x)
                    {
                        column = col.Name;
                        header = true;
                        return true;
                    }
                }
            return true;
        }
        /*****************************************************************************************/

        void CreateDGVtipsList()
        {
            // This registers one DGVtip entry in TipsDGV for the "pass" column of dgv_scenario.
            TipsDGV.Add(new DGVtip("dgv_scenario", "pass", true, "jhgjhg 3453425"));

        }
        #endregion вынести-унести 


        #region проекты

        /*****************************************************************************************/
        System.Windows.Forms.ContextMenuStrip CreateProjectSelectionMenu()
        {
            // The menu lists every project name from the library, with the current project in
            // maroon. Clicking an item loads the project whose name is that item's text.
            System.Windows.Forms.ContextMenuStrip cm = new System.Windows.Forms.ContextMenuStrip()
            {
                ShowImageMargin = false,
                ShowCheckMargin = false
            };

            cm.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(selectProjectItem_Click);
            // The MouseClick handler is empty, so only ItemClicked acts.
            cm.MouseClick += CMproject_MouseClick;

            List<string> items = libR5.OP.getProjectsNamesList();
            for (int i = 0; i < items.Count; i++)
            {
                ToolStripItem item = cm.Items.Add(items[i]);
                item.BackColor = libR5.Farbs.menuBackcolor;
                if (items[i] == Project.Name) item.ForeColor = System.Drawing.Color.Maroon;
            }
            return cm;
        }
        /*****************************************************************************************/

        void CMproject_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }
        /*****************************************************************************************/
        void selectProjectItem_Click(object sender, ToolStripItemClickedEventArgs e)
        {
            // Cancel in the save confirmation keeps the current project loaded.
            if(showSaveConfirmationDialog_ifNeeded() == libR5.Reply.Cancel) return;      
            LoadProjectFromDirectory(e.ClickedItem.Text);
        }
        /*****************************************************************************************/
        void ProjectNew_DropDownItemClicked(object sender, EventArgs e)
        {
            if (showSaveConfirmationDialog_ifNeeded() == libR5.Reply.Cancel) return;
            // A new project starts from empty text, using the translated word for "project" as the
            // base name.
            CreateNewProjectSaveFile(base.TEXT("project"), "");
        }
        /*****************************************************************************************/

        private void CreateNewProjectSaveFile(string name, string text)
        {
            // The unique name is chosen against all existing project names. Tables are built from
            // the text, the name is assigned, the project is saved, and then it is reloaded from
            // the directory so the form shows the saved copy.
            string uniqueName = libR5.OP.newNameSelect(libR5.OP.getProjectsNamesList().ToArray(), name);
            
            CreateProjectFromText_FillTables(text, 0);
            Project.Name = uniqueName;
            SaveProject();
            LoadProjectFromDirectory(uniqueName);
        }

        /*****************************************************************************************/
        void ToolStripMenuItem_cloneProject_Click(object sender, EventArgs e)
        {
            // A clone uses the current name as the base for a unique name and the current text as
            // content. Unlike the other project paths, it shows no save confirmation.
            CreateNewProjectSaveFile(Project.Name, Project.Text);
        }

        /*****************************************************************************************/
        void ProjectDelete_DropDownItemClicked(object sender, EventArgs e)
        {
            string currentName = Project.Name;
            string msg=" \""+currentName+"\" ";
            // The default button is No. Nothing happens unless the user answers Yes and the
            // project file exists.
            Reply DR = Message.Show(base.TEXT("delete project") + msg + " ?", Interface.YesNo, Buttons.No, this);
            if (DR == Reply.Yes && File.Exists(ProjectPath))
            {
                try
                {
                    if (currentName != "")
                    {
                        // A project with a name is first copied into the deleted-projects archive
                        // folder under its name and project extension, then deleted. With an empty
                        // name, the file is deleted without an archive copy.
                        string s = File.ReadAllText(ProjectPath, Encoding.Default);
                        string ab = libR5.Work.FolderArchiveDeleted+ currentName + libR5.PROJECT.fileExtention_project;
                        File.WriteAllText(ab , s, Encoding.Default);
                        Message.Show(base.TEXT("project") + msg + base.TEXT("was removed to archive"), this);
                    }
                    File.Delete(ProjectPath);
                }
                catch
                {
                    // Any failure in copying or deleting only plays the error sound, and the first
                    // project is loaded anyway.
                    Sound.Error2();
                }
            }
            else
                return;
            // After a delete attempt, the first project found in the directory is loaded in place
            // of the deleted one.
            LoadFirstProjectFromDirectory();
        }
        /*****************************************************************************************/
        void Button_extras_MouseDown(object sender, MouseEventArgs e)
        {
            ShowExtrasMenu(sender);
        }
        /*****************************************************************************************/
        void ShowExtrasMenu(object sender)
        {
            // The menu is built fresh on every mouse down and shown at the mouse position, so its
            // icons always reflect the current settings.
            System.Windows.Forms.ContextMenuStrip cm = new System.Windows.Forms.ContextMenuStrip() {
                ShowCheckMargin = false,
                ShowImageMargin = true,
                ImageScalingSize = new System.Drawing.Size(16, 12)
            };

            // выбор языка интерфейса
            ToolStripMenuItem lang = new ToolStripMenuItem(base.TEXT("language"));
      

            // добавление записей
            string[] names = Directory.EnumerateFiles(libR5.Work.FolderLanguage, "*" + libR5.Lang.languageExtention).ToArray();
            // Each language file is read in full. Only files from which a flag image can be
            // extracted get an item. The item text is the file name without extension, and
            // lang_ItemClicked passes it on as the language.
            for (int i = 0; i < names.Length; i++)
            {
                byte[] data = File.ReadAllBytes(names[i]);
                Image im = libR5.Lang.extractCountryFlag(data);
                string txt = Path.GetFileNameWithoutExtension(names[i]);
                if (im != null)
                {
                    lang.DropDownItems.Add(txt, im);
                   lang.DropDownItems[lang.DropDownItems.Count - 1].BackColor = Color.Silver;
                }
            }

            lang.DropDownItemClicked += new ToolStripItemClickedEventHandler(lang_ItemClicked);

            lang.Image = Lang.countryFLAG;
            cm.Items.Add(lang);

            // sound
            ToolStripMenuItem sound = new ToolStripMenuItem(base.TEXT("sound"));
       
            // The sound item toggles on MouseDown rather than on click, and its icon shows the
            // state when the menu was built.
            if (Common.soundON) sound.Image = imageList_sound.Images[0]; else sound.Image = imageList_sound.Images[1];
            sound.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            sound.MouseDown += new MouseEventHandler(Sound_MouseDown);
            cm.Items.Add(sound);

            // показ экранных подсказок
            ToolStripItem fb = cm.Items.Add(base.TEXT("show hints"), null, new EventHandler(setTooltips_menuItemClicked));
            // The hints icon follows toolTip1.Active, which the tick handler syncs from the global
            // flag.
            if (toolTip1.Active) fb.Image = imageList_tips.Images[1]; else fb.Image = imageList_tips.Images[0];
            cm.Show(System.Windows.Forms.Control.MousePosition);


        }
        /*****************************************************************************************/
        void button_extras_MouseEnter(object sender, EventArgs e)
        {
            Button B = (Button)sender;
            // Hover shows image 1 and leaving restores image 0.
            B.ImageIndex = 1;
        }
        /*****************************************************************************************/
        void button_extras_MouseLeave(object sender, EventArgs e)
        {
            Button B = (Button)sender;
            B.ImageIndex = 0;
        }

        /*****************************************************************************************/
        void lang_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The language is applied first and then stored under the "language:" key of the
            // general config.
            SelectLanguage(e.ClickedItem.Text);
            libR5.OP.writeParameterToGeneralConfigFile(e.ClickedItem.Text, "language:");
        }

        /*****************************************************************************************/
        void SelectLanguage(string selected)
        {
            // After the translator is created, each open form whose immediate base type has the
            // same name as eForm reloads its constant texts. Forms that derive from eForm
            // indirectly are not matched by this check.
            libR5.Lang.CreateTranslator(selected);
            // обновление языка всех окон
            for (int i = 0; i < System.Windows.Forms.Application.OpenForms.Count; i++)
            {
                Type now = System.Windows.Forms.Application.OpenForms[i].GetType();
                Type target = typeof(libR5.eForm);
                if (now.BaseType.Name == target.Name)
                {
                    libR5.eForm F = (eForm)System.Windows.Forms.Application.OpenForms[i];
                    F.AssignConstantText();
                }
            }
        }
        /*****************************************************************************************/
        void Sound_MouseDown(object sender, MouseEventArgs e)
        {
            FlipSoundSetting();
        }

        private static void FlipSoundSetting()
        {
            // The global sound flag is flipped and then Pik1 plays.
            Common.soundON = !Common.soundON;
            Sound.Pik1();
        }

        /*****************************************************************************************/
        void Sound_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // This does the same as FlipSoundSetting, inline.
            Common.soundON = !Common.soundON;
            Sound.Pik1();
        }
        /*****************************************************************************************/
        void setTooltips_menuItemClicked(object sender, EventArgs e)
        {
            FlipTipsEnable();
        }

        private void FlipTipsEnable()
        {
            // The global tooltip flag is flipped here, and the tick handler applies it to
            // toolTip1.
            Common.tooltipsON = !Common.tooltipsON;
            Sound.Pik1();
        }
        #endregion проекты
        #region Вспомогательные функции интерфейса

        /*****************************************************************************************/
        void DefineSelectionBounds(DataGridView dgv, out int minSelected, out int maxSelected, out bool sequential)
        {
            // With no selection, min and max stay at -1 and sequential is false.
            minSelected = -1;
            maxSelected = -1;
            sequential = false;
            if (dgv.SelectedRows.Count == 0) return;
            minSelected = dgv.SelectedRows[0].Cells[0].RowIndex;
            maxSelected = dgv.SelectedRows[0].Cells[0].RowIndex;
            for (int i = 0; i < dgv.SelectedRows.Count; i++)
            {
                int mn = dgv.SelectedRows[i].Cells[0].RowIndex;
                if (mn < minSelected) minSelected = mn;
                if (mn > maxSelected) maxSelected = mn;
            }
            // The selection is contiguous when its span is smaller than its count. Rows 3, 4 and 5
            // give 2 < 3, which is true; rows 3 and 5 give 2 < 2, which is false.
            sequential = (maxSelected - minSelected) < dgv.SelectedRows.Count;
        }
        /*****************************************************************************************/

        bool debug {get => Dmode == Design.Debug;}

        #endregion Вспомогательные функции интерфейса
       

        public void FillEpisodesTwoTables()
        {
            ReadHighlightsFlagsFromFile();
            // The flag stays raised while rows are cleared and added, and is lowered only after
            // layout resumes.
            dontHandleScenarioSelectionChange = true;
            dgv_scenario.SuspendLayout();
            
            dgv_scenario.Rows.Clear();
            dgv_scenario2.Rows.Clear();
            // The loop count comes from the selected device's scenario, while AddNewEpisodeRow
            // reads CurrentScenario, so the two are expected to be the same scenario.
            DEVICE device = libR5.PROJECT.Devices[SelectedDeviceIndex];
            for (int i = 0; i < device.Scenario.Episodes.Count; i++)
            {
                EPISODE episode = AddNewEpisodeRow(i, dgv_scenario);
                // In Debug mode each formula row is followed by one asm row per step whose
                // episodeNumber equals i, in step order. For example, steps for episodes 0, 0 and
                // 1 give rows ep0, asm0, asm1, ep1, asm2. Outside Debug, each episode also gets a
                // row in the second grid.
                if (Dmode == Design.Debug)
                {
                    for (int j = 0; j < device.Scenario.Steps.Count; j++)
                    {
                        if (device.Scenario.Steps[j].episodeNumber == i)
                        {
                            DataGridViewRow r2 = dgv_scenario.Rows[dgv_scenario.Rows.Add(1)];
                            EpisodeDescriptor ed = new EpisodeDescriptor(FormBoard.EpisodeRowType.asm, episode);
                            ed.asmnum = j;
                            r2.Tag = ed;
                        }
                    }
                }
                else
                {
                    AddNewEpisodeRow(i, dgv_scenario2);
                }
            }
            dgv_scenario.ResumeLayout();
            dontHandleScenarioSelectionChange = false;
        }
        /*****************************************************************************************/
        private EPISODE AddNewEpisodeRow(int i, DataGridView dgv)
        {
            // Rows.Add(1) returns the index of the new row, and that index is used to fetch it.
            DataGridViewRow row = dgv.Rows[dgv.Rows.Add(1)];
            EPISODE cepi = CurrentScenario.Episodes[i];
            row.Tag = new EpisodeDescriptor(FormBoard.EpisodeRowType.formula,cepi );
            return cepi;
        }
        /*****************************************************************************************/

        private libR5.ASM GetASMfromRowNumber(int row)
        {
            // A formula row gives null. An asm row gives the step that its asmnum indexes in the
            // current scenario.
            EpisodeDescriptor ed = (EpisodeDescriptor)dgv_scenario.Rows[row].Tag;
            if (ed.rowtype != EpisodeRowType.asm) return null;
            return CurrentScenario.Steps[ed.asmnum];
        }
        /*****************************************************************************************/
        private int GetASMnumberFromRowNumber(int row)
        {
            // A formula row gives -1; otherwise the stored step index is returned.
            EpisodeDescriptor ed = (EpisodeDescriptor)dgv_scenario.Rows[row].Tag;
            if (ed.rowtype != EpisodeRowType.asm) return -1;
            return ed.asmnum;
        }
        /*****************************************************************************************/

    }

}
