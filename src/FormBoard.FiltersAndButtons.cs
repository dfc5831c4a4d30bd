/*
 * Event handlers and small helpers for the main board's toolbars, menus and grids. Filter buttons
 * cycle through three states, and GetFiltersEnableStatus turns a button's state plus a row's
 * condition into pass or fail. ShowFiltersPanel and showElementsPanel move and resize neighbouring
 * controls when a strip is shown or hidden. The open-file handler asks two confirmations, then
 * loads the file's text as a new Project chronology record. The settings menu rebuilds its
 * language list and icons each time it opens. Most other handlers forward a click to a single
 * action, often gated by Dmode, Wmode or the current device's ASM status.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using libR5;
using USBconsole;

namespace base5
{
    public partial class FormBoard : eForm
    {
    


        private void tablet_Ewindow_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Row index -1 is the column header row, which has no row Tag to read an element name
            // from.
            if (e.RowIndex == -1) return;

            DataGridViewRow row = tablet_Ewindow.Rows[e.RowIndex];
            // The Tag holds the element name that InsertRowToTabletElementsList stored when it
            // added the row.
            string elm = (string)row.Tag;

            Color headerForeground = Color.Black;
            // Names that are no longer keys of PROJECT.Elements are drawn in red, which is the
            // same test the "delete the nonexistent" menu uses.
            if (!PROJECT.Elements.ContainsKey(elm)) headerForeground = Color.Red;
            
            // Only the "elmt" column is drawn here, and for every other column this handler does
            // nothing.
            if (e.ColumnIndex==tablet_Ewindow.Columns["elmt"].Index)
            {
                MakeStringElementName(tablet_Ewindow, e, elm, headerForeground);
            }

        }
        private void DGVx_GotFocus(object sender, EventArgs e)
        {
        }
        private void DGVx_LostFocus(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Leaving the grid puts every header back to the passive colour, whatever the
            // mouse-over handlers set.
            PaintDGVheaders(dgv, Farbs.passivedDGVheader);
        }


        static void PaintDGVheaders(DataGridView dgv, Color color)
        {
            foreach (DataGridViewColumn c in dgv.Columns) c.HeaderCell.Style.ForeColor = color;
        }

        /// <summary>
        /// Recolours a header only when the event is on the header row, the grid has an entry in
        /// activeColumns, and that entry lists the column's name. With pointed true the header gets
        /// the active colour, and with false it gets the focused colour, so mouse enter and leave
        /// switch between these two.
        /// </summary>
        private void ChangeColumnHeaderForeColor(object sender, DataGridViewCellEventArgs e, bool pointed)
        {
            DataGridView dgv = (DataGridView)sender;
            if (e.RowIndex == -1)
            {

                if (activeColumns != null && activeColumns.ContainsKey(dgv))
                {
                    List<string> strCol = activeColumns[dgv];
                    string colName = dgv.Columns[e.ColumnIndex].Name;
                    if (strCol.Contains(colName))
                    {
                        if (pointed) dgv.Columns[colName].HeaderCell.Style.ForeColor = Farbs.activedDGVheader;
                        else dgv.Columns[colName].HeaderCell.Style.ForeColor = Farbs.focusedDGVheader;
                    }
                }
            }
        }
        private void dgvX_MouseEnter(object sender, EventArgs e)
        {
        }

        private void dgvX_MouseLeave(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            PaintDGVheaders(dgv, Farbs.passivedDGVheader);
        }

        private void button_closeAdj_Click(object sender, EventArgs e)
        {
            Dmode = Design.Create;
        }

        /// <summary>
        /// A left press inserts an episode, and a right press is caught but does nothing.
        /// </summary>
        private void button_insertEpisode_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                InsertNewEpisode();
            }
            if (e.Button == MouseButtons.Right)
            {

            }
        }

        private void button_deleteEpisode_Click(object sender, EventArgs e)
        {
            // In editor mode, if the episode open in the editor is among the selected rows,
            // deletion is refused with the fail sound.
            if (Wmode == auxWindowModes.editor && dgv_scenario.Rows[editedEpisodePosition].Selected) { Sound.Fail(); return; }

            RemoveSelectedRowsAndStoreHistory();
        }











        /// <summary>
        /// A left click toggles between Positive and No, and a right click toggles between Negative
        /// and No. A click of the other button switches directly, so a Positive filter becomes
        /// Negative on a right click, and a second right click clears it.
        /// </summary>
        private void toolStripButton_filter_MouseDown(object sender, MouseEventArgs e)
        {
            
                ToolStripButton_Filter T = (ToolStripButton_Filter)sender;
                if (e.Button == MouseButtons.Right)
                {
                    if (T.state != FilterState.Negative) T.state = FilterState.Negative; else T.state = FilterState.No;
                }
                else
                {
                    if (T.state != FilterState.Positive) T.state = FilterState.Positive; else T.state = FilterState.No;
                }

            Sound.Pik1();
        }


        /// <summary>
        /// Tells whether an item whose condition is cond passes filter B: No passes everything,
        /// Positive passes only when cond is true, and Negative passes only when cond is false. For
        /// example, a Negative button with cond true gives false.
        /// </summary>
        bool GetFiltersEnableStatus(ToolStripButton_Filter B, bool cond)
        {

            if (B.state == FilterState.No) return true;

            if (B.state == FilterState.Positive && cond) return true;
            if (B.state == FilterState.Negative && !cond) return true;

            return false;
        }

        private void toolStripButton_resetScenarioFilters_Click(object sender, EventArgs e)
        {
            ResetAllFiltersScenario();
            Sound.Pik2();
        }

        /// <summary>
        /// Clears the four scenario filter buttons.
        /// </summary>
        void ResetAllFiltersScenario()
        {
            toolStripButton_filterErrors.state = FilterState.No;
            toolStripButton_filterElements.state = FilterState.No;
            toolStripButton_filterComments.state = FilterState.No;
            toolStripButton_FilterChangedElements.state = FilterState.No;
        }

        private void toolStripButton_resetElementsFilters_Click(object sender, EventArgs e)
        {
            ResetAllFiltersElements();
            Sound.Pik2();
        }

        /// <summary>
        /// Clears the three element filter buttons and also the hideWatchesFilter flag.
        /// </summary>
        void ResetAllFiltersElements()
        {
            toolStripButton_filterUsed.state = FilterState.No;
            toolStripButton_filterPorts.state = FilterState.No;
            toolStripButton_filterDevices.state = FilterState.No;
            hideWatchesFilter = false;
        }

       

        private void Button_episodeUp_Click(object sender, EventArgs e)
        {
            MoveEpisodesUp();
        }

        private void Button_episodeDown_Click(object sender, EventArgs e)
        {
            MoveEpisodesDown();
        }





        private void toolStripMenuItem_Pname_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The menu is placed just under the project-name item: the strip's screen position
                // is shifted by the item's left edge and its height.
                ContextMenuStrip CMS = CreateProjectSelectionMenu();
                Point position = PointToScreen(menuStrip_main.Location);
                position.Offset(toolStripMenuItem_Pname.Bounds.Left, toolStripMenuItem_Pname.Height);
                CMS.Show(position);
            }
            else if (e.Button == MouseButtons.Right)
            {
            }
        }

        /// <summary>
        /// Stores the flag in Common.filterPanelON as well as showing the strip. splitter_H1 moves
        /// down by the strip height and shrinks by the same amount, so its bottom edge stays put.
        /// Its Left value is reused as the gap above it.
        /// </summary>
        bool ShowFiltersPanel
        {
            get { return Common.filterPanelON; }
            set
            {
                libR5.Common.filterPanelON = value;
                toolStrip_filters.Visible = value;
                int margin = splitter_H1.Left;

                if (value)
                {
                    splitter_H1.Top = menuStrip_main.Height + toolStrip_filters.Height + margin;
                    splitter_H1.Height -= toolStrip_filters.Height;
                }
                else
                {
                    splitter_H1.Top = menuStrip_main.Height + margin;
                    splitter_H1.Height += toolStrip_filters.Height;
                }
            }
        }

        /// <summary>
        /// The element list starts below the button panel and fills the rest of panel_elements. For
        /// example, with a 400-pixel panel and 40-pixel buttons it gets Top 40 and Height 360;
        /// without the buttons it gets Top 0 and Height 400.
        /// </summary>
        bool showElementsPanel
        {
            get { return panel_elementButtons.Visible; }
            set
            {
                panel_elementButtons.Visible = value;
                if (value)
                {
                    windowElements.Top = panel_elementButtons.Height;
                    windowElements.Height = panel_elements.Height - panel_elementButtons.Height;
                }
                else
                {
                    windowElements.Top = 0;
                    windowElements.Height = panel_elements.Height;
                }
            }
        }

        /// <summary>
        /// A left press shows or hides the filter strip, and a right press clears both the element
        /// and the scenario filters.
        /// </summary>
        private void toolStripButton_showFilters_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ShowFiltersPanel = !ShowFiltersPanel;
            }
            if (e.Button == MouseButtons.Right)
            {
                ResetAllFiltersElements();
                ResetAllFiltersScenario();
                Sound.Pik2();

            }
        }

        private void toolStripMenuItem_saveRequest_Click(object sender, EventArgs e)
        {
            SaveProject();
        }

        private void ToolStripMenuItem_openFile_Click(object sender, EventArgs e)
        {
            using OpenFileDialog O = new OpenFileDialog();
            O.InitialDirectory = libR5.Work.FolderPROJECTS;
            // DefaultExt is given without the leading dot of the project extension.
            O.DefaultExt = libR5.PROJECT.fileExtention_project.Replace(".", "");
            if (O.ShowDialog() != DialogResult.OK) return;

            string text;
            string pName = Path.GetFileNameWithoutExtension(O.FileName);
            // The extension is compared as an exact string, so only files carrying the project
            // extension in that form are loaded.
            if (Path.GetExtension(O.FileName) == libR5.PROJECT.fileExtention_project)
            {

                List<string> pnList = OP.getProjectsNamesList();
                if (pnList.Contains(pName))
                {
                    // A project of the same name already exists, and answering No keeps it
                    // untouched.
                    Reply R = libR5.mWindow.Show(TEXT("project") + " \"" + pName + "\"" + TEXT("exists,overwrite?"), Buttons.YesNo, libR5.icon.question, this);
                    if (R == Reply.No) return;

                }
                // Unsaved changes are offered for saving first, and Cancel aborts the whole open.
                if (showSaveConfirmationDialog_ifNeeded() == Reply.Cancel) return;

                text = File.ReadAllText(O.FileName, Encoding.Default);
                // The file text is wrapped as a new Project chronology record and then applied
                // through CurrentChrone.
                StoreChrone(new Chron(MessageType.Project, new ProjectFull(pName, text), 0, pName));
                ExtractChronology(CurrentChrone);

                // The project takes its name from the file name without the extension.
                Project.Name = pName;
                Dmode = Design.Create; // кэш
                Dmode = Design.Create;
                Sound.Ok();

         
                // A save is requested unless the file read is the project's own file.
                RequestSave = Path.GetFullPath(O.FileName) != Path.GetFullPath(ProjectPath);
            }
            else
            {
                libR5.mWindow.ShowError(TEXT("file extension must be") + " \"" + libR5.PROJECT.fileExtention_project + "\"");
            }





        }




        

        
        




        private void ToolStripMenuItem_sound_Click(object sender, EventArgs e)
        {
            FlipSoundSetting();
          
        }

        private void ToolStripMenuItem_tips_Click(object sender, EventArgs e)
        {
            FlipTipsEnable();
           
        }


        private void ToolStripMenuItem_settings_DropDownOpening(object sender, EventArgs e)
        {


            ToolStripMenuItem Tlang = ToolStripMenuItem_language;
            // The language list is rebuilt on every opening, so files added to or removed from the
            // language folder show up without a restart.
            Tlang.DropDownItems.Clear();
            string[] fileNames = Directory.EnumerateFiles(Work.FolderLanguage, "*" + Lang.languageExtention).ToArray();
            for (int i = 0; i < fileNames.Length; i++)
            {
                byte[] BA = File.ReadAllBytes(fileNames[i]);
                Image img = Lang.extractCountryFlag(BA);
                string lang = Path.GetFileNameWithoutExtension(fileNames[i]);
                // Only files from which Lang.extractCountryFlag returns an image are offered, and
                // the item text is the file name without extension.
                if (img != null)
                {
                    
                    Tlang.DropDownItems.Add(lang, img);
                    Tlang.DropDownItems[Tlang.DropDownItems.Count - 1].BackColor = Color.Silver;
                }
            }

            // The handler is removed before it is added, so that however often the menu opens,
            // lang_ItemClicked runs once per click.
            Tlang.DropDownItemClicked -= lang_ItemClicked;
            Tlang.DropDownItemClicked += new ToolStripItemClickedEventHandler(lang_ItemClicked);
            Tlang.Image = Lang.countryFLAG;

            // Sound icons use index 0 for on and 1 for off, while the tip icons use the reverse
            // order: index 1 when tooltips are active.
            if (Common.soundON ) ToolStripMenuItem_sound.Image = imageList_sound.Images[0];
            else ToolStripMenuItem_sound.Image = imageList_sound.Images[1];

            if (toolTip1.Active) ToolStripMenuItem_tips.Image = imageList_tips.Images[1];
            else ToolStripMenuItem_tips.Image = imageList_tips.Images[0];
        }

        private void button_addElement_Click(object sender, EventArgs e)
        {
            AddNewElement();
        }

        private void button_deleteElement_Click(object sender, EventArgs e)
        {
            DeleteSelectedRowsinElementsWindow();
        }




        private void button_play_Click(object sender, EventArgs e)
        {
            // The ASM status is cleared before playback is toggled.
            CurrentDevice.ASMstatus = ASMresult.no;
            CurrentDevice.PlayScenario = !CurrentDevice.PlayScenario;
        }



        private void toolStripButton_portsPanel_Click(object sender, EventArgs e)
        {
            // The ports panel can be toggled only in Create mode.
            if (Dmode != Design.Create) return;
            // The ports map is shown, or hidden when it is already shown.
            if (Wmode != auxWindowModes.port) Wmode = auxWindowModes.port; else Wmode = auxWindowModes.no;
        }


        private void button_execAsm_Click(object sender, EventArgs e)
        {
            // Nothing happens with an empty asms list. A set MUTEXfail flag blocks execution with
            // the fail sound.
            if (asms.Count == 0) return;
            if (CurrentDevice.ASMstatus.HasFlag(ASMresult.MUTEXfail)) { Sound.Fail(); return; }
            ExecuteASM_showState();
            // After a run whose status carries the OK flag, the scenario's execution lights are
            // cleared.
            if (CurrentDevice.ASMstatus.HasFlag(ASMresult.OK)) CurrentDevice.Scenario.ClearExecutionLights();
        }







        private void button_setAsmPos_MouseDown(object sender, MouseEventArgs e)
        {
            // A left press moves the execution point to the selected row, and a right press
            // executes up to that row.
            if (e.Button == MouseButtons.Left)
            {
                SetExecutionPointAtSelectedRow();
            }
            else if (e.Button == MouseButtons.Right)
            {
                ExecuteToSelectedRow();
            }
        }

        private void label_asmStatus_Click(object sender, EventArgs e)
        {
            // Clicking the status label clears the ASM status.
            CurrentDevice.ASMstatus = ASMresult.no;
            Sound.Pik1();
        }


        private void toolStripButton_usb_Click(object sender, EventArgs e)
        {
            // The USB toggle is ignored in Debug mode. Turning it on also sets HideUnusedDevices
            // to false.
            if (Dmode == Design.Debug) return;
            COMactivation = !COMactivation;
            if (COMactivation) HideUnusedDevices = false;// галка показа устройств
        }

      

        private void toolStripButton_splitV_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton_splitV_DoubleClick(object sender, EventArgs e)
        {

        }

        private void toolStripButton_splitH_Click(object sender, EventArgs e)
        {
            // Shows or hides the second panel of splitter_V2, which is the same action as
            // button_splitScenario_MouseDown.
            splitter_V2.Panel2Collapsed = !splitter_V2.Panel2Collapsed;
            Sound.Pik1();

        }
    }
}
