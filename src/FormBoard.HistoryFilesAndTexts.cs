/*
 * Keeps a history of project states for the board form and handles saving and loading. Each edit
 * becomes a Chron entry that holds a project pack, the selected device, the table selections and
 * the filter states, and gets a matching row in the outputW grid. Moving the pointer back and
 * calling ExtractChronology rebuilds the project and the tables from an entry. Project files and
 * the general config file are written and read here, with the project name, device, hidden
 * columns, selections, filters and splitter sizes. Translated texts, tooltips and element icons
 * are assigned to the controls.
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
        /// <summary>
        /// Entry the form currently shows. It indexes chronology directly, so it needs at least one
        /// stored entry.
        /// </summary>
        public Chron CurrentChrone => chronology[ChronPointer];
        /// <summary>
        /// Index into chronology of the shown entry. It is moved to the newest entry on every
        /// store, and stays lower after the user steps back in the history.
        /// </summary>
        private int ChronPointer
        {
            get => _chronPointer;
            set
            {
                // Values out of range are ignored without an error, so the pointer keeps its old
                // value. For example, with 3 entries, setting 3 or -1 leaves it unchanged.
                if ((value >= 0) && (value < chronology.Count))
                {
                    _chronPointer = value;
                }
            }
        }
        /// <summary>
        /// Wraps a count as the single parameter string of the event.
        /// </summary>
        public void StoreCurrentEvent(MessageType m, int qty)
        {
            StoreCurrentEvent(m, new List<string> { qty.ToString() });
        }
        public void StoreCurrentEvent(MessageType m, string elm)
        {
            StoreCurrentEvent(m, new List<string> {elm});
        }
        /// <summary>
        /// Records an edit as a new history entry and marks the project as needing a save. If the
        /// user has stepped back in the history, the newer entries are dealt with first.
        /// </summary>
        public void StoreCurrentEvent(MessageType m, List<string> parametersList)
        {
            // The pointer is below the last entry only after stepping back, so newer entries exist
            // that this edit would follow out of order.
            if (ChronPointer != (chronology.Count - 1))
            {
                // Number of entries after the pointer. For example, with 5 entries and the pointer
                // at 2, qty = 5 - 2 - 1 = 2.
                var qty = chronology.Count - ChronPointer - 1;
                Reply r = mWindow.Show(TEXT("delete last records of chronics") + "(" + qty.ToString() + ")?",
                    mWindow.WindowType.YesNo, mWindow.WindowAnswer.First, this);
                if (r == Reply.Yes)
                {
                    // Entries and grid rows are removed from the end in pairs, so row i still
                    // belongs to entry i and the row Tags stay correct.
                    for (int i = 0; i < qty; i++)
                    {
                        chronology.RemoveAt(chronology.Count - 1);
                        outputW.Rows.RemoveAt(outputW.Rows.Count - 1);
                    }
                }
                // On No, the screen is rebuilt from the current entry, which drops the edit just
                // made, and nothing is stored.
                if (r == Reply.No)
                {
                    ExtractChronology(CurrentChrone);
                    return;
                }
            }
            // The project is packed with its current name and text, together with the selected
            // device and the event's parameters.
            StoreChrone(new Chron(m, new ProjectFull(Project.Name, Project.Text), SelectedDeviceIndex, parametersList));
            RequestSave = true;
        }
        /// <summary>
        /// Appends an entry to the history and makes it current, with a grid row for it.
        /// </summary>
        private void StoreChrone(Chron H)
        {
            // The row's Tag is the count before the Add, which is the index the entry gets. The
            // first entry gets 0.
            var Row = outputW.Rows[outputW.Rows.Add()];
            Row.Tag = chronology.Count; //init chron hystory from "0" mark for first tag
            Row.Cells["message"].Style.ForeColor = Row.Cells["message"].Style.SelectionForeColor = H.Color;
            // The live selections of each table and the static filter states are copied into the
            // entry. The filter array is filled by index and so must be at least as long as
            // Chron.filters.
            foreach (Chron.DGVstate state in H.windowStates) state.StoreSelections();
            for (int i = 0; i < Chron.filters.Count; i++) H.filterStates[i] = Chron.filters[i].state;
            chronology.Add(H);
            // Set after the Add, so Count - 1 is always in range and the setter accepts it.
            ChronPointer = chronology.Count - 1;
        }
        /// <summary>
        /// выполняется при начале инициализации данных (после загрузки проекта)
        /// </summary>
        /// <param name="H"></param>
        private void ExtractChronology(Chron H)
        {
            // Rebuilds the project from the stored pack, then the tables, then the selections; the
            // tables must be filled before selections can be put back into them. The formula
            // editor is closed first: its episode goes with the project, and so does its edit.
            if (editorActive) { episodeWasEdited = false; Wmode = auxWindowModes.no; }
            Project = PROJECT.FromPack(H.projectPack);
            // In debug mode PrepareForDebug is run in place of the usual error marking and RAM
            // list setup.
            if (debug) PrepareForDebug(); else Project.MarkEpisodesErrors_createRAMlists();
            // The device row is selected before the element and episode tables are filled.
            devtable.Rows[H.device].Selected = true;
            FillElementWindow();
            FillEpisodesTwoTables();
            foreach (Chron.DGVstate state in H.windowStates)
            {
                // The handler flags are raised around each restore so that putting the selections
                // back does not trigger the selection-change handlers. They are cleared after each
                // window.
                dontHandleElementSelectionChange = true;
                dontHandleScenarioSelectionChange = true;
                state.ExtractSelections();
                dontHandleElementSelectionChange = false;
                dontHandleScenarioSelectionChange = false;
            }
            // Filter states go back into the static filter list, in the same index order used by
            // StoreChrone.
            for (int i = 0; i < Chron.filters.Count; i++) Chron.filters[i].state = H.filterStates[i];
        }
        /// <summary>
        /// Full file path of the current project, built from the projects folder, the project name
        /// and the project extension.
        /// </summary>
        public string ProjectPath => Work.FolderPROJECTS + Project.Name + PROJECT.fileExtention_project;

        private void FormBoard_Load(object sender, EventArgs e)
        {
            // Starts the status timer once the form is loaded.
            timer_status.Start();
            // Showing the window resets the device table's selection, so the saved board is selected here.
            devtable.Rows[startDevice].Selected = true;
        }

        private void FormBoard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the application exit is called from code, the form closes without asking and
            // without writing the config.
            if (e.CloseReason == CloseReason.ApplicationExitCall) return;
            // Cancel in the save dialog keeps the form open. Any other answer, including None when
            // nothing is pending, writes the config and lets the form close.
            if (showSaveConfirmationDialog_ifNeeded() == Reply.Cancel)
            {
                e.Cancel = true;
            }
            else SaveConfig();
        }
        //----------------------------------------------------SAVE-LOAD--------------------------------

        private void SaveConfig()
        {
            // Project name and selected device are written together and read back by
            // GetProjectNameDeviceNumberFromConfigFile.
            string[] projectName = new string[] { Project.Name, SelectedDeviceIndex.ToString() };
            OP.writeParametersListToGeneralConfigFile(projectName, "project:");
            // Bit mask of hidden columns: bit i is set when column i has the Tag "no". For
            // example, with columns 0 and 2 hidden, val = 1 | 4 = 5.
            var val = 0;
            for (var i = 0; i < windowElements.Columns.Count; i++)
                if ((string)windowElements.Columns[i].Tag == "no")
                    val = val | (1 << i);
            OP.writeParameterToGeneralConfigFile(val.ToString(), "eColumnsHide:");
            // A fresh DGVstate is made for each window so that its live selection is saved as text
            // under a header for that window's index.
            for (var i = 0; i < Chron.windows.Count; i++)
            {
                var wst = new Chron.DGVstate(Chron.windows[i]);
                wst.StoreSelections();
                OP.writeParameterToGeneralConfigFile(wst.Text, Common.configHeader_windowsSelection(i));
            }
            // Filter states are written as one comma-joined line, which ExtractFiltersFromFileText
            // reads back when a project is loaded.
            OP.writeParameterToGeneralConfigFile(string.Join(",", Chron.filters.Select(f => f.state)), Common.configHeader_filtersState);
            var ls = new List<string>();
            // Splitter distances are stored in the order of splittersList.
            for (var i = 0; i < splittersList.Count; i++)
                ls.Add(splittersList[i].SplitterDistance.ToString());
            OP.writeParametersListToGeneralConfigFile(ls.ToArray(), Common.configHeader_splitSize);
        }

        /// <summary>
        /// Flag for unsaved changes. Setting it switches the save button image: image 1 when a save
        /// is pending, image 0 when not.
        /// </summary>
        public bool RequestSave
        {
            get => _requestSave;
            set
            {
                _requestSave = value;
                if (value) toolStripButton_saveRequest.Image = imageList_saveButton.Images[1];
                else
                {
                    toolStripButton_saveRequest.Image = imageList_saveButton.Images[0];
                    // Clearing the flag also starts the autosave timer.
                    timer_autoSave.Start();
                }
            }
        }

        /// <summary>
        /// Shows the pending-save image but leaves the flag unchanged, so the save dialog on
        /// closing is not triggered by this alone.
        /// </summary>
        private void RequestSaveSilent() // only graphics request
        {
            toolStripButton_saveRequest.Image = imageList_saveButton.Images[1];
        }
        /// <summary>
        /// Writes the project text and the config, clears the pending flag, plays a sound and
        /// returns the written path.
        /// </summary>
        private string SaveProject()
        {
            Cursor.Current = cursor_loading;
            // The system default encoding is used, the same one LoadExistingProjectByName reads
            // with.
            System.IO.File.WriteAllText(ProjectPath, Project.Text, System.Text.Encoding.Default);
            SaveConfig();
            // Clearing the flag here also restarts the autosave timer through the RequestSave
            // setter.
            RequestSave = false;
            Sound.Camera();
            return ProjectPath;
        }

        public Reply showSaveConfirmationDialog_ifNeeded()
        {
            // Returns None when nothing is pending. Callers treat that as permission to go on.
            if (!RequestSave) return Reply.None;
            else return saveConfirmationDialog();
        }

        /// <summary>
        /// Asks whether to save the project. Yes saves it, No drops the pending flag without
        /// saving, and Cancel leaves everything as it is. The answer is returned to the caller.
        /// </summary>
        public Reply saveConfirmationDialog()
        {
            Reply answer = mWindow.Show(TEXT("save all project settings") + " \"" + Project.Name + "\" ?",
                   mWindow.WindowType.YesNoCancel, mWindow.WindowAnswer.First, this);
            if (answer == Reply.Yes) SaveProject();
            // After No, the unsaved changes are no longer flagged.
            if (answer == Reply.No) RequestSave = false;
            return answer;
        }

        /// <summary>
        /// Loads the named project if it exists. Otherwise it loads the first file found, or
        /// creates an empty project when no file exists.
        /// </summary>
        private void LoadProjectFromDirectory(string proj_name) // name.untra config defined name. may be empty for first load.

        {
            List<string> names = OP.getProjectsNamesList();
            // An empty name, or a name that is not among the stored projects, falls through to the
            // first file in the folder.
            if ((proj_name != "") && names.Contains(proj_name)) LoadExistingProjectByName(proj_name);
            else
            {
                var paths = OP.getProjectsPathList();
                // The first path whose file name is not empty is loaded, and the method then
                // returns. If no path qualifies, an empty project is created on device 0.
                foreach (var file in paths) if (System.IO.Path.GetFileNameWithoutExtension(file) != "")
                    {
                        LoadExistingProjectByName(System.IO.Path.GetFileNameWithoutExtension(file)); // string w/o extention
                        RequestSave = false;
                        return;
                    }
                // no project yet
                CreateProjectFromText_FillTables("", 0);
                RequestSave = false;
            }

        }
        /// <summary>
        /// Same fallback as the else branch above, without trying a name first.
        /// </summary>
        private void LoadFirstProjectFromDirectory()
        {
            var paths = OP.getProjectsPathList();
            foreach (var file in paths) if (System.IO.Path.GetFileNameWithoutExtension(file) != "")
                {
                    LoadExistingProjectByName(System.IO.Path.GetFileNameWithoutExtension(file)); // string w/o extention
                    RequestSave = false;
                    return;
                }
            // no project yet
            CreateProjectFromText_FillTables("", 0);
            RequestSave = false;

        }

        private void LoadExistingProjectByName(string name) // без расширения
        {
            // Reads the project file, stores it as a new history entry and rebuilds the form from
            // that entry.
            var project_text = System.IO.File.ReadAllText(Work.FolderPROJECTS + name + PROJECT.fileExtention_project, System.Text.Encoding.Default);
            // The loaded project becomes a new history entry with device 0, and its selections and
            // filters come from the config file after it is stored and before it is applied.
            var newChrone = new Chron(MessageType.FileLoaded, new ProjectFull(name, project_text), 0, name);
            StoreChrone(newChrone);
            // Each window's saved selection text is parsed into the new entry, which StoreChrone
            // has already made current.
            for (var i = 0; i < Chron.windows.Count; i++)
            {
                var sel = OP.getParameterFromGeneralConfigFile(Common.configHeader_windowsSelection(i));
                newChrone.windowStates[i].Parse(sel);
            }
            var filters_selection = OP.getParameterFromGeneralConfigFile(Common.configHeader_filtersState);
            newChrone.ExtractFiltersFromFileText(filters_selection);
            // CurrentChrone is newChrone at this point, because StoreChrone moved the pointer to
            // it.
            ExtractChronology(CurrentChrone);
            // The name is set again after the project is rebuilt from the pack.
            Project.Name = name;
            RequestSave = false;
            // Unused devices are hidden only when the form is in creation mode.
            if (Dmode == Design.Create)
                HideUnusedDevices=true;
        }
        /// <summary>
        /// Reads the "project:" config line that SaveConfig writes. The first value is the project
        /// name and the second is the device index. A missing name gives "", and a missing or
        /// unparsable device gives 0.
        /// </summary>
        private string GetProjectNameDeviceNumberFromConfigFile(out int dev)
        {
            string name = "";
            var projAndDevice = OP.getParametersListFromGeneralConfigFile("project:");
            if (projAndDevice.Length != 0) name = projAndDevice[0];
            dev = 0;
            if (projAndDevice.Length > 1)
                int.TryParse(projAndDevice[1], out dev);
            // The device read from the file is checked against the current device table. For
            // example, "7" with 4 device rows is out of range and is replaced.
            CheckDevnum_SelectDeviceWithNotEmptyScenario(ref dev);
            return name;
        }

        /// <summary>
        /// Corrects a device index that is out of range for the device table and returns it, also
        /// through ref. An index in range is left as it is.
        /// </summary>
        private int CheckDevnum_SelectDeviceWithNotEmptyScenario(ref int dev)
        {
            if ((dev < 0) || (dev >= devtable.Rows.Count))
            {
                dev = 0;
                // Picks the first device whose scenario has episodes. If none has any, 0 is kept.
                for (int i = 0; i < devtable.Rows.Count; i++)
                {
                    if (PROJECT.Devices[i].Scenario.Episodes.Count > 0)
                    {
                        dev = i;
                        break;
                    }
                }
            }
            return dev;

        }

        /// <summary>
        /// Builds a new project from text and fills the tables for it, then switches the form to
        /// creation mode.
        /// </summary>
        private void CreateProjectFromText_FillTables(string text, int dev)
        {
            Project = new PROJECT(text);
            Project.MarkEpisodesErrors_createRAMlists();
            FillElementWindow();
            // The device is checked before its row is selected, so an out-of-range index cannot
            // reach devtable.Rows.
            CheckDevnum_SelectDeviceWithNotEmptyScenario(ref dev);
            devtable.Rows[dev].Selected = true;
            FillEpisodesTwoTables();
            Dmode = Design.Create;
        }

        /// <summary>
        /// True when there is no project, or when its name is null or empty.
        /// </summary>
        private bool emptyProject => (Project == null) || (Project.Name == null) || (Project.Name == "");

        #region language

        /// <summary>
        /// Assigns all language-dependent texts: day names, element icons and labels, tooltips,
        /// menu texts and the screen-constructor lists.
        /// </summary>
        public override void AssignConstantText()
        {
            // Day names are indexed from 0 for Sunday and are stored as fixed English keys, not
            // passed through TEXT.
            libR5.Common.days[0] = "sunday";
            libR5.Common.days[1] = "monday";
            libR5.Common.days[2] = "tuesday";
            libR5.Common.days[3] = "wednesday";
            libR5.Common.days[4] = "thursday";
            libR5.Common.days[5] = "friday";
            libR5.Common.days[6] = "saturday";
            CreateElementsIconTextDictionary();
            label_modelDeviceError.Text = TEXT("modeling device not selected") + "!";
            counterEdges = new List<string>() { TEXT("rising"), TEXT("falling") };
            Chron.CreateModifiersMessages();
            PROJECT.CreatePassAttributesDictionary();
            // Applies the entries already in tips. CreateTipDictionaryForToolStripButtons then
            // replaces them with the new texts and sets them directly.
            foreach (var C in tips.Keys)
                toolTip1.SetToolTip(C, tips[C]);
            CreateTipDictionaryForToolStripButtons();
            foreach (var C in tipsB.Keys)
                C.ToolTipText =tipsB[C];
            // Each design-mode menu item gets its Design value as its Tag.
            toolStripMenuItem_design.Tag = Design.Create;
            toolStripMenuItem_debug.Tag = Design.Debug;
            toolStripMenuItem_programing.Tag = Design.Programing;
            toolStripMenuItem_sensorEditor.Tag = Design.sensor;
            ToolStripMenuItem_tabletConstructor.Tag = Design.tablet;
            ToolStripMenuItem_embededScreen.Tag = Design.screen;
            CreateDGVtipsList();
        }

        private void CreateTipDictionaryForToolStripButtons()
        {
            // Builds tooltip texts for controls and toolbar items through ReplaceTipMessage, and
            // sets menu and filter captions. Right-button and double-click hints are added from
            // Syntax.
            ReplaceTipMessage(toolStripMenuItem_Pname, TEXT("select project") + "\n" + Syntax.RightButtonText + TEXT("project menu"));
            ReplaceTipMessage(toolStripMenuItem_Dmode, TEXT("select design mode") + "\n" + Syntax.RightButtonText + TEXT("return to project design"));
            ReplaceTipMessage(toolStripButton_portsPanel, TEXT("show/hide ports map"));
            ReplaceTipMessage(toolStripButton_showFilters, TEXT("show/hide panel of filters") + "\n" + Syntax.RightButtonText + TEXT("reset all filters"));
            ReplaceTipMessage(toolStripButton_chronology, TEXT("show/hide chronology"));
            ReplaceTipMessage(button_insertEpisode, TEXT("insert new episode"));
            ReplaceTipMessage(button_deleteEpisode, TEXT("delete selected episodes"));
            ReplaceTipMessage(button_episodeUp, TEXT("move selected episodes up"));
            ReplaceTipMessage(button_episodeDown, TEXT("move selected episodes down"));
            ReplaceTipMessage(button_splitScenario, TEXT("split the scenario panel") + "\n" + Syntax.RightButtonText + TEXT("change the split orientation"));
            ReplaceTipMessage(button_comment, TEXT("comment selected episodes") + "\n" + Syntax.RightButtonText + TEXT("uncomment"));
            ReplaceTipMessage(label_editEpisodeNumber, TEXT("goto the editing position"));
            // -------------------------------- Filter Buttons ----------------------------

            string inverseMessage = "\n" + Syntax.RightButtonText + TEXT("inverse selection");
            ReplaceTipMessage(toolStripButton_filterPorts, TEXT("filter the elements by type") + inverseMessage);
            ReplaceTipMessage(toolStripButton_filterElements, TEXT("filter the episodes where selected elements are used in calculation") + inverseMessage);
            ReplaceTipMessage(toolStripButton_FilterChangedElements, TEXT("filter the episodes where elements are modified") + inverseMessage);
            ReplaceTipMessage(toolStripButton_filterComments, TEXT("filter the comment episodes") + inverseMessage);
            ReplaceTipMessage(toolStripButton_filterErrors, TEXT("filter the errors") + inverseMessage);
            ReplaceTipMessage(toolStripButton_filterDevices, TEXT("filter the elements of the selected device") + inverseMessage);
            ReplaceTipMessage(toolStripButton_filterUsed, TEXT("filter the elements used in formulas") + inverseMessage);
            ReplaceTipMessage(toolStripButton_resetElementsFilters, TEXT("reset all filters in the elements list"));
            ReplaceTipMessage(toolStripButton_resetScenarioFilters, TEXT("reset all filters of scenario"));
            // ---------------------------------- Elements panel buttons -------------------------------

            ReplaceTipMessage(button_typeVK, TEXT("select type of element"));
            // ---------------------------------ControlPanel_Setup--------------------------------------

            ReplaceTipMessage(button_reset, TEXT("reset scenario execution to begining"));
            ReplaceTipMessage(button_playScenario, TEXT("start/stop playing scenario (F5)"));
            ReplaceTipMessage(button_stepOperation, TEXT("execute one operatiom (F11)"));
            ReplaceTipMessage(button_stepEpisode, TEXT("execute one episode (F10)"));
            ReplaceTipMessage(button_setAsm, TEXT("set execution point at selected row (F8)") + "\n" + Syntax.RightButtonText + TEXT("execute untill selected row (Ctrl + F8)"));
            ReplaceTipMessage(label_asmStatus, TEXT("reason for stopping scenario execution") + "\n" + Syntax.RightButtonText + TEXT("clear the status"));
            ReplaceTipMessage(button_stack, TEXT("show/hide data stack"));
            ReplaceTipMessage(button_observe, TEXT("observstion mode"));
            ReplaceTipMessage(button_readLAN, TEXT("read project from devices"));
            ReplaceTipMessage(button_writeFlash, TEXT("write project into the devices"));
            ReplaceTipMessage(button_quest, TEXT("value of element in previous calculation cycle"));

            ReplaceTipMessage(label_tabletPassword, TEXT("password for changing settings at real time mode"));
            // ================================ Menus ===============================
            // project menu
            ToolStripMenuItem_newProject.Text = TEXT("create new");
            ToolStripMenuItem_cloneProject.Text = TEXT("clone the project");
            ToolStripMenuItem_deleteProject.Text = TEXT("delete");
            ToolStripMenuItem_rename.Text = TEXT("rename");
            ToolStripMenuItem_openFile.Text = TEXT("location");
            ToolStripMenuItem_save.Text = TEXT("save");
            ToolStripMenuItem_exit.Text = TEXT("exit");
            ToolStripMenuItem_autosaved.Text = TEXT("autosaved");
            ToolStripMenuItem_language.Text = TEXT("language");
            ToolStripMenuItem_sound.Text = TEXT("sound");
            ToolStripMenuItem_tips.Text = TEXT("show tips");
            // filter names translations
            toolStripButton_filterUsed.Text = TEXT("used");
            toolStripButton_filterErrors.Text = TEXT("error");
            toolStripButton_filterComments.Text = TEXT("comments");
            toolStripButton_filterElements.Text = TEXT("elements");
            toolStripButton_FilterChangedElements.Text = TEXT("modify");

            toolStripMenuItem_design.Text = TEXT("creation");
            toolStripMenuItem_debug.Text = TEXT("debugging");
            toolStripMenuItem_programing.Text = TEXT("realisation");
            toolStripMenuItem_sensorEditor.Text = TEXT("sensor editor");
            ToolStripMenuItem_tabletConstructor.Text = TEXT("tablet screen");
            ToolStripMenuItem_embededScreen.Text = TEXT("embedded screen");
            // ---------------------------------ControlPanel_Setup--------------------------------------

            ReplaceTipMessage(editBox_servicePassword, Syntax.DoubleClickText + TEXT("change  4-digit password"));
            ReplaceTipMessage(editBox_password1, Syntax.DoubleClickText + TEXT("change  4-digit password"));
            ReplaceTipMessage(editBox_password2, Syntax.DoubleClickText + TEXT("change  4-digit password"));
            ReplaceTipMessage(editBox_password3, Syntax.DoubleClickText + TEXT("change  4-digit password"));

            ReplaceTipMessage(radioButton_0, TEXT("page without password"));
            ReplaceTipMessage(radioButton_password1, TEXT("page with password"));
            ReplaceTipMessage(radioButton_password2, TEXT("page with password"));
            ReplaceTipMessage(radioButton_password3, TEXT("page with password"));
            // -- screen constructor  tips

            ReplaceTipMessage(button_alarm, TEXT("immediately display first menu item if element value differs from zero"));
            ReplaceTipMessage(button_screenItemLeft, TEXT("reduce branching level"));
            ReplaceTipMessage(button_screenItemRight, TEXT("increase branching level"));
            ReplaceTipMessage(button_encoder, TEXT("use mouse wheel and clicks for encoder immitation"));
            ReplaceTipMessage(button_itemElement, TEXT("select element for displaying"));
            ReplaceTipMessage(button_deleteScreenItem, TEXT("delete menu items"));
            ReplaceTipMessage(button_addScreenItem, TEXT("add menu item") + "\n" + Syntax.RightButtonText + TEXT("item selection menu"));
            ReplaceTipMessage(button_collapse, TEXT("collapse/expand menu items"));
            ReplaceTipMessage(lamp_7, TEXT("select tracking element for LED"));
            ReplaceTipMessage(lamp_6, TEXT("select tracking element for LED"));
            ReplaceTipMessage(lamp_5, TEXT("select tracking element for LED"));
            ReplaceTipMessage(lamp_4, TEXT("select tracking element for LED"));
            ReplaceTipMessage(lamp_3, TEXT("select tracking element for LED"));
            ReplaceTipMessage(lamp_2, TEXT("select tracking element for LED"));
            ReplaceTipMessage(button_toggleTimeout, TEXT("enable/disable return by timeout for selected menu items"));
            ReplaceTipMessage(button_timeout, TEXT("select timeout  for return to first menu item") + "\n" + Syntax.RightButtonText + TEXT("disable timeout"));
            ReplaceTipMessage(EditBox_screenName, TEXT("select menu") + "\n" + Syntax.RightButtonText + " - " + TEXT("another actions"));
            ReplaceTipMessage(pictureBox_brightness, TEXT("initial screen brightness") + "\nCtrl + " + TEXT("left button") + " - " + TEXT("alter LED color"));

            //================ SCREEN CONSTRUCTOR NAMES
            blinkers.Clear();
            // The four blink names are fixed strings, not translated. The lists are cleared first
            // so that calling this again does not add entries twice.
            blinkers.Add("dont blink");
            blinkers.Add("quick blink");
            blinkers.Add("oft blink");
            blinkers.Add("slow blink");
            // Clearing first also matters here, because adding a key that already exists to a
            // dictionary throws an exception.
            MenuTypesNames.Clear();
            MenuTypesNames.Add(MenuItemType.MenuItem, TEXT("value"));
            MenuTypesNames.Add(MenuItemType.Koef, TEXT("coefficient"));
            MenuTypesNames.Add(MenuItemType.SetClock, TEXT("clock"));

            //  ================= sensor calibrator ===================
            PointsTable.Columns["X"].HeaderText = TEXT("value");
            ReplaceTipMessage(button_units, TEXT("select measurement units for the sensor input"));
            ReplaceTipMessage(button_sensorSave, TEXT("save the table") + "\n" + Syntax.RightButtonText + TEXT("reload table"));
            ReplaceTipMessage(editBox_sensorName, Syntax.DoubleClickText + TEXT("edit name") + "\n" + Syntax.RightButtonText + TEXT("menu"));
            ReplaceTipMessage(button_addPoints, TEXT("insert points after selected rows"));
            ReplaceTipMessage(button_delPoints, TEXT("delete selected"));
            ReplaceTipMessage(button_delPoints, TEXT("delete selected"));

        }

        private void ReplaceTipMessage(Control C, string tip)
        {
            // Removing before adding replaces an entry for a control that already has one, and
            // works as well when it has none.
            tips.Remove(C);
            tips.Add(C, tip);
            // Mono's SetToolTip starts the tip's delay again, even with the same text.
            if (toolTip1.GetToolTip(C) != tip) toolTip1.SetToolTip(C, tip);
        }
        /// <summary>
        /// Same replacement for toolbar items, which show their tip through ToolTipText instead of
        /// toolTip1.
        /// </summary>
        private void ReplaceTipMessage(ToolStripItem C, string tip)
        {
            tipsB.Remove(C);
            tipsB.Add(C, tip);
            C.ToolTipText=tip; 
        }

        private void CreateElementsIconTextDictionary()
        {
            // The dictionary is keyed by the KIND name as a string and is cleared first, so that a
            // second call with another language does not hit duplicate keys.
            ELEMENT.IconAndText.Clear();
            // Variables and constants are the two kinds below zero, -1 and -2.
            ELEMENT.IconAndText.Add(KIND.variable.ToString(), new Elook(TEXT("variable"), mnemo.Images["mnemonic_V2.ico"]));
            ELEMENT.IconAndText.Add(KIND.constant.ToString(), new Elook(TEXT("constant"), mnemo.Images["mnemonic_K.ico"]));
            ELEMENT.IconAndText.Add(KIND.OUT_digit.ToString(), new Elook(TEXT("digital output"), mnemo.Images["mnemonic_R.ico"]));
            ELEMENT.IconAndText.Add(KIND.OUT_PWM.ToString(), new Elook(TEXT("PWM output"), mnemo.Images["mnemonic_PWM2.ico"]));
            ELEMENT.IconAndText.Add(KIND.OUT_analog.ToString(), new Elook(TEXT("analog output"), mnemo.Images["mnemonic_DAC.ico"]));
            ELEMENT.IconAndText.Add(KIND.IN_analog.ToString(), new Elook(TEXT("analog input"), mnemo.Images["mnemonic_ADC.ico"]));
            ELEMENT.IconAndText.Add(KIND.IN_digit.ToString(), new Elook(TEXT("digital input"), mnemo.Images["mnemonic_D.ico"]));
            ELEMENT.IconAndText.Add(KIND.IN_photoI.ToString(), new Elook(TEXT("optical input"), mnemo.Images["mnemonic_OPT2.ico"]));
            // The thermometer label is a fixed name and is not translated.
            ELEMENT.IconAndText.Add(KIND.Thermometer.ToString(), new Elook("Dallas", mnemo.Images["mnemonic_DLS.ico"]));
            ELEMENT.IconAndText.Add(KIND.Counter.ToString(), new Elook(TEXT("counter"), mnemo.Images["mnemonic_CNT.ico"]));
            ELEMENT.IconAndText.Add(KIND.FreqMeter.ToString(), new Elook(TEXT("frequency meter"), mnemo.Images["mnemonic_FRQ.ico"]));
        }
        #endregion
    }
}
