/*
 * Handles editing and mouse work in the elements grid `windowElements`: typing in cells,
 * right-click menus and actions that depend on the design mode `Dmode`. While a cell is edited,
 * `EEBox_TextChanged` checks the text and records the result only as the editor's fore colour, and
 * `windowElements_CellEndEdit` reads that colour back to decide whether to commit. Mouse clicks
 * are routed by `Dmode` and by the column clicked. Each click builds a fresh context menu whose
 * item Tags carry a command number, element name, device index or column name to the matching
 * click handler. `ShowAdjustMenuForElement` stores the target element name in
 * `adjustedPortElementName` for the port-parameter and sensor handlers that run later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using libR5;
using USBconsole;

namespace base5
{
	public partial class FormBoard : eForm
	{
        private void windowElements_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The edit is committed only if Return is held down when the edit ends; leaving the
            // cell any other way, such as a click or Tab, writes nothing back to the element or to
            // memory.
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.Return))
            {
                // Each grid row's Tag holds the element's key in `PROJECT.Elements`, and that key
                // is used both for the element lookup and for `RAMcell`.
                string elm = (string)windowElements.CurrentRow.Tag;
                ELEMENT element = PROJECT.Elements[elm];
                string columnName = windowElements.Columns[e.ColumnIndex].Name;

                switch (columnName)
                {
                    case "comment":
                        // The fore colour is the validation result left by `EEBox_TextChanged`:
                        // only text that turned the editor the "good" colour is stored as the
                        // comment. Otherwise the edit is not stored and an error sound plays.
                        if (EEBox.ForeColor == Farbs.editor_foreGood)
                        {
                            element.comment = EEBox.Text;
                            RequestSave = true;
                            Sound.Ok();
                        }
                        else
                            Sound.Error2();
                        break;
                    case "unit":
                        // Same colour check as for comments, but a rejected unit gives a different
                        // sound.
                        if (EEBox.ForeColor == Farbs.editor_foreGood)
                        {
                            element.UnitSign = EEBox.Text;
                            RequestSave = true;
                            Sound.Ok();
                        }    
                        else
                            Sound.Fail();
                        break;
                    case "value":
                        // The value and past columns are parsed as decimal integers with no colour
                        // check; value writes field A of the element's memory cell and past writes
                        // field B.
                        RAMcell(elm).A = Syntax.IntValueFromDecimalString(EEBox.Text);
                        break;
                    case "past":
                        RAMcell(elm).B = Syntax.IntValueFromDecimalString(EEBox.Text);
                        break;
                    case "watch":
                        // An empty watch cell clears the element's watch flag; any other text sets
                        // the flag and parses the value as a decimal integer.
                        if (EEBox.Text == "")
                            element.W.set = false;
                        else
                        {
                            element.W.set = true;
                            element.W.Value = Syntax.IntValueFromDecimalString(EEBox.Text);
                        }
                        // Watch settings go to the shared general configuration under the current
                        // project's name, not through `RequestSave`. They are saved right away,
                        // even when other project changes are pending.
                        OP.writeParameterToGeneralConfigFile_multiProject(Project.Name, DebugWatch.TextForProjectFile(), "debugWatch:");
                        break;
                }
            }
        }

        private void EEBox_MouseDown(object sender, MouseEventArgs e)
        {
            // The unit menu opens only while the unit cell is being edited, because the chosen
            // text goes into the edit box itself.
            if (windowElements.IsCurrentCellInEditMode)
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (windowElements.CurrentCell.ColumnIndex == windowElements.Columns["unit"].Index)
                    {
                        // A new menu is built on every right-click, listing
                        // `ELEMENT.standartUnits` in order followed by `ELEMENT.binToken`. The bin
                        // token is shaded in a separate colour.
                        ContextMenuStrip CMS = new ContextMenuStrip();
                        CMS.ShowImageMargin = false;
                        CMS.ShowCheckMargin = false;

                        CMS.ItemClicked += new ToolStripItemClickedEventHandler(SelectStandartUnit);
                        for(int i = 0; i < ELEMENT.standartUnits.Length; i++)
                        {
                            ToolStripItem tsi = CMS.Items.Add(ELEMENT.standartUnits[i]);
                            tsi.BackColor = EEBox.BackColor;
                        }
                        ToolStripItem item = CMS.Items.Add(ELEMENT.binToken);
                        item.BackColor = Color.OliveDrab;

                        DataGridViewCell cell = windowElements.CurrentCell;

                       

                        // Display rectangle coordinates are relative to the grid, so showing the
                        // menu at (X, Y+Height) of the cell opens it just below the unit cell.
                        Rectangle r = windowElements.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);

                        CMS.Show(windowElements, r.X, r.Y + r.Height);


                    }
                }
            }
        }
        private void SelectStandartUnit(object sender,ToolStripItemClickedEventArgs e)
        {
            // Setting the text raises `EEBox_TextChanged`, which marks the chosen standard unit as
            // allowed, so a following Return commits it.
            EEBox.Text = e.ClickedItem.Text;
        }
        private void EEBox_TextChanged(object sender, EventArgs e)
        {
            // Any column other than comment or unit keeps `allow` true, so the editor stays in the
            // "good" colour there.
            bool allow = true;
            if (windowElements.CurrentCell.ColumnIndex == windowElements.Columns["comment"].Index)
            {
                // A comment is rejected if it fails the syntax test, equals a name of the
                // `ASM.TimeAsm` enum, or is already used by another element. For example, if
                // another element's comment is "pump", typing "pump" turns the text red.
                bool correctSyntax = Syntax.TestIfStringIsPossibleForComment(EEBox.Text);
                bool notDefinedEnum = !Enum.IsDefined(typeof(ASM.TimeAsm), EEBox.Text);
                bool commentTaken = false;
                foreach (ELEMENT i in PROJECT.Elements.Values)
                {
                    // The element being edited may keep its own comment.
                    if (i.comment == EEBox.Text && i != elementFromRow(windowElements.CurrentRow))
                    {
                        commentTaken = true;
                        break;
                    }
                }
                allow = correctSyntax && notDefinedEnum && !commentTaken;
            }
            else if (windowElements.CurrentCell.ColumnIndex == windowElements.Columns["unit"].Index)
            {
                // A standard unit and the bin token, chosen from the right-click menu, are allowed;
                // a unit typed by hand may contain only letters, digits and enabledUnitsChars. An
                // empty text passes the character check and is allowed.
                allow = true;
                if (!ELEMENT.standartUnits.ToList().Contains(EEBox.Text) && EEBox.Text != ELEMENT.binToken)
                {
                    allow = true;
                    for (int i = 0; i < EEBox.Text.Length; i++)
                    {
                        char ch = EEBox.Text[i];
                        if (!char.IsLetterOrDigit(ch) && !ELEMENT.enabledUnitsChars.Contains(ch))
                        {
                            allow = false;
                            break;
                        }
                    }
                }
            }
            // `windowElements_CellEndEdit` reads this colour to decide whether to accept comment
            // and unit edits.
            if (allow)
                EEBox.ForeColor = Farbs.editor_foreGood;
            else
                EEBox.ForeColor = Farbs.editor_foreError;
        }

        private void windowElements_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks made while a cell is in edit mode are left to the edit box.
            if (windowElements.IsCurrentCellInEditMode) return;
            // `elm` stays null for header clicks (row index -1); only the row branches below use
            // it.
            string elm = null;
            if (e.RowIndex != -1)
                elm = (string)windowElements.Rows[e.RowIndex].Tag;
            if (e.Button == MouseButtons.Left) /*--------------------------------------------------------- left*/
            {
                if (e.RowIndex != -1)
                {
                    switch (Dmode)
                    {
                        case Design.Create:
                            if (Wmode == auxWindowModes.editor)
                            {
                                // Replaces the selection in the formula editor with the element
                                // name, padded with a space on each side so it does not merge with
                                // nearby tokens, then returns focus to the editor.
                                editBox_Formula.SelectedText = " " + elm + " ";
                                editBox_Formula.Focus();
                            }
                            break;
                        case Design.tablet:
                            // A left click toggles the element in the current tablet page: a
                            // member is removed and the first remaining row is selected; a
                            // non-member is inserted after the last selected row.
                            if (CurrentTabletPage.Elements.Contains(elm))
                            {
                                CurrentTabletPage.Elements.Remove(elm);
                                FillTabletElementsTable();
                                tablet_Ewindow.ClearSelection();
                                if (tablet_Ewindow.Rows.Count > 0)
                                    tablet_Ewindow.Rows[0].Selected = true;
                            }
                            else
                            {
                                // Example: if the last selected tablet row has index 2, the
                                // element goes to position 3 and row 3 is selected. With no
                                // selection, `pos` is 0 and the new row goes to position 1, unless
                                // the list holds only that row, in which case row 0 is selected.
                                int pos = 0;
                                if (tablet_Ewindow.SelectedRows.Count > 0)
                                    pos = tablet_Ewindow.SelectedRows[tablet_Ewindow.SelectedRows.Count - 1].Index;
                                InsertRowToTabletElementsList(elm, pos + 1);
                                tablet_Ewindow.ClearSelection();
                                if (tablet_Ewindow.Rows.Count == 1)
                                    tablet_Ewindow.Rows[0].Selected = true;
                                else
                                    tablet_Ewindow.Rows[pos + 1].Selected = true;
                            }
                            // Runs after both the add and the remove path so the tablet page
                            // change is applied either way.
                            CommitChangesInTabletWindow();
                            break;
                        case Design.screen:
                            SetScreenReferenceName(elm);
                            break;
                        case Design.Debug:
                            if (windowElements.Columns[e.ColumnIndex].Name == "watch")
                            {
                                // Only a left click with Alt alone (no other modifier) on the
                                // watch cell changes the watch operator; other left clicks in
                                // debug mode do nothing here.
                                if (ModifierKeys == Keys.Alt)
                                {
                                    ELEMENT element = elementFromRow(windowElements.Rows[e.RowIndex]);
                                    element.W.RotateOperator();
                                    Sound.Pik1();
                                }
                            }
                            break;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right) /*----------------------------------------------- right*/
            {
                if (e.RowIndex == -1)
                {        // пкм точно в шапке таблицы                 если это цвет в шапке - обнулить все фильтры
                    if (windowElements.Columns[e.ColumnIndex].Name == "icon")
                        ResetAllFiltersElements();
                    else if (windowElements.Columns[e.ColumnIndex].Name == "comment")
                    {
                        // Header menu for the comment column: items tagged 1 to 4 choose how
                        // element names are shown, and item 5 opens the column show/hide submenu.
                        // The tags are read back in `selectElementTableView_ItemClicked`.
                        ETableMenu = new ContextMenuStrip() { ShowCheckMargin = false, ShowImageMargin = false };
                        ETableMenu.ItemClicked += new ToolStripItemClickedEventHandler(selectElementTableView_ItemClicked);
                        ToolStripItem itemN = ETableMenu.Items.Add(TEXT("name"));
                        ToolStripItem itemT = ETableMenu.Items.Add(TEXT("reference"));
                        ToolStripItem itemNT = ETableMenu.Items.Add(TEXT("name") + " : " + TEXT("reference"));
                        ToolStripItem itemTN = ETableMenu.Items.Add(TEXT("reference") + " : " + TEXT("name"));
                        itemN.Tag = 1;
                        itemT.Tag = 2;
                        itemNT.Tag = 3;
                        itemTN.Tag = 4;
                        itemN.BackColor = Farbs.menuBackcolor;
                        itemT.BackColor = Farbs.menuBackcolor;
                        itemNT.BackColor = Farbs.menuBackcolor;
                        itemTN.BackColor = Farbs.menuBackcolor;
                        // Items added by text to a context menu strip are menu items, so this cast
                        // is valid and gives access to the drop-down events.
                        itemVisibility = (ToolStripMenuItem)ETableMenu.Items.Add(TEXT("hide/show"));
                        itemVisibility.DropDownItemClicked += new ToolStripItemClickedEventHandler(Visibility_DropDownItemClicked);
                        itemVisibility.BackColor = Color.LightGray;
                        itemVisibility.Tag = 5;
                        CreateVisibilityItems();
                        ETableMenu.Show(Control.MousePosition);
                    }
                }
                else
                {            //  пкм на строке
                    DataGridViewRow row = windowElements.Rows[e.RowIndex];
                    // Only the debug branch uses this looked-up element.
                    ELEMENT element = PROJECT.Elements[elm];
                    switch (Dmode)
                    {
                        case Design.Create:
                            switch (windowElements.Columns[e.ColumnIndex].Name)
                            {
                                case "icon":
                                    windowElements.ClearSelection();
                                    row.Selected = true;
                                    ShowAdjustMenuForElement(e, elm);
                                    break;
                                case "comment":
                                    // The delete menu is offered only when the right-clicked row
                                    // is already selected, so it acts on the existing selection
                                    // rather than changing it.
                                    if (row.Selected)
                                        ShowDeleteMenuItemForElementsWindow();
                                    break;
                                case "port":
                                    // The selection is reset to just this row before the port menu
                                    // opens, so the port menu acts on this element only.
                                    windowElements.ClearSelection();
                                    row.Selected = true;
                                    ShowPortItemsForElementsWindow(elm, e.RowIndex);
                                    break;
                                case "devnum":
                                    ShowDeviceSelectorAtElementsWindow(elm, e.RowIndex);
                                    break;
                                case "watch":
                                    break;
                            }
                            break;
                        case Design.Debug:
                            if (windowElements.Columns[e.ColumnIndex].Name == "watch")
                            {
                                // In debug mode, a right click on the watch cell switches the
                                // element's watch on or off without opening a menu.
                                element.W.enabled = !element.W.enabled;
                            }
                            else
                                ShowWatchMenu();
                            break;
                        case Design.Programing:
                            // In programming mode the watch menu appears only while observation
                            // mode is on.
                            if (ObservationMode)
                            {
                                ShowWatchMenu();
                            }
                            break;
                    }
                }
            }
        }
        private void CreateVisibilityItems()
        {
            // The submenu is rebuilt from the current columns each time the header menu opens, so
            // it reflects current visibility.
            itemVisibility.DropDownItems.Clear();
            foreach (DataGridViewColumn column in windowElements.Columns)
            {
                // The comment column gets no item of its own, so it cannot be hidden through this
                // list.
                if (column.Name == "comment")
                    continue;
                string showingHeader = column.HeaderText;
                if (column.Name == "icon")
                    showingHeader = "icon";
                ToolStripItem item = itemVisibility.DropDownItems.Add(TEXT("column") + ": \"" + showingHeader + "\"");
                // The column name is kept in the Tag so `Visibility_DropDownItemClicked` can find
                // the column to toggle.
                item.Tag = column.Name;
                item.BackColor = Color.LightGray;
                // Hidden columns are shown struck through in red. The items are not rebuilt after
                // a toggle, so this marking shows the state from when the menu was opened.
                if (!ElementsTableColumnIsVisible(column.Name))
                {
                    item.Font = new Font(item.Font, FontStyle.Strikeout);
                    item.ForeColor = Color.Red;
                }

            }
            ToolStripItem it = itemVisibility.DropDownItems.Add(TEXT("hide all columns"));
            it.Tag = "allhide";
            ToolStripItem itt = itemVisibility.DropDownItems.Add(TEXT("show all columns"));
            itt.Tag = "allShow";
        }

        private void Visibility_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Every Tag in this submenu is a string: a column name, "allhide" or "allShow".
            string type = (string)e.ClickedItem.Tag;
            if (type == "allhide")
            {
                foreach (DataGridViewColumn column in windowElements.Columns)
                    column.Tag = "no";
            }
            else if (type == "allShow")
            {
                foreach (DataGridViewColumn column in windowElements.Columns)
                    column.Tag = "";
            }
            else
            {
                // A column reported hidden gets Tag "" and a visible one gets "no". Column
                // visibility lives in the column Tags, which `ElementsTableColumnIsVisible` reads.
                if (!ElementsTableColumnIsVisible(type))
                    windowElements.Columns[type].Tag = "";
                else 
                    windowElements.Columns[type].Tag = "no";
                ETableMenu.AutoClose = true;
            }
            Sound.Pik1();
        }

        private void selectElementTableView_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only top-level items of the header menu reach this handler, and all of them carry
            // int Tags. Clicks inside the hide/show submenu go to
            // `Visibility_DropDownItemClicked`.
            int itemTag = (int)e.ClickedItem.Tag;

            switch (itemTag)
            {
                case 1:
                    // Tags 1 to 4 set the two name flags: 1 clears both, 2 sets only brief, 3 sets
                    // only dual, and 4 sets both.
                    Common.namePresentationBrief = false;
                    namePresentationDual = false;
                    break;
                case 2:
                    Common.namePresentationBrief = true;
                    namePresentationDual = false;
                    break;
                case 3:
                    Common.namePresentationBrief = false;
                    namePresentationDual = true;
                    break;
                case 4:
                    Common.namePresentationBrief = true;
                    namePresentationDual = true;
                    break;
                case 5:
                    // Clicking the hide/show item itself works as a master switch. If every column
                    // is visible, all are hidden; otherwise all are shown, including the comment
                    // column. The submenu is then rebuilt to match.
                    bool allVisible = true;
                    foreach (DataGridViewColumn dgvc in windowElements.Columns)
                        if (!ElementsTableColumnIsVisible(dgvc.Name))
                            allVisible = false;
                    foreach (DataGridViewColumn dgvc in windowElements.Columns)
                    {
                        if (allVisible)
                            dgvc.Tag = "no";
                        else
                            dgvc.Tag = "";
                    }
                    CreateVisibilityItems();
                    break;
            }
            tablet_Ewindow.Refresh();
        }
        
        private void ShowAdjustMenuForElement(DataGridViewCellMouseEventArgs e,string elm)
        {
            ELEMENT element = PROJECT.Elements[elm];
            List<MenuPortItemsList> Menu = new List<MenuPortItemsList>();
            // The name is stored before any menu opens because the sensor, averaging and
            // port-parameter handlers read the target element later, after this method has
            // returned.
            adjustedPortElementName = elm;
            switch (element.Type)
            {
                case KIND.constant:
                    // Constants open a separate `FormSetK` window just below the icon cell. The
                    // cell position is converted from grid coordinates to screen coordinates
                    // because a form is placed in screen space.
                    Rectangle cr = windowElements.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    Point start = windowElements.PointToScreen(cr.Location);
                    start.Y += cr.Height;
                    FormSetK w = new FormSetK(this, element, start);
                    w.Show();
                    break;
                case KIND.IN_analog:
                    ShowPortAdjustmentMenu_ADC(e.RowIndex);
                    break;
                case KIND.Counter:
                    // Each remaining kind builds a one-entry list of header and option texts for
                    // `ShowPortAdjustmentMenu`. Kinds not listed here open no menu.
                    Menu.Add(new MenuPortItemsList(TEXT("front of impulse"), counterEdges));
                    ShowPortAdjustmentMenu(e.RowIndex, Menu);
                    break;
                case KIND.FreqMeter:
                    Menu.Add(new MenuPortItemsList(TEXT("metering period"), frqmeterPeriods));
                    ShowPortAdjustmentMenu(e.RowIndex, Menu);
                    break;
                case KIND.Thermometer:
                    Menu.Add(new MenuPortItemsList(TEXT("resolution"), dallasResolutions));
                    ShowPortAdjustmentMenu(e.RowIndex, Menu);
                    break;
                case KIND.IN_photoI:
                    Menu.Add(new MenuPortItemsList(TEXT("alternating current detection"), opticACmodes));
                    ShowPortAdjustmentMenu(e.RowIndex, Menu);
                    break;
                case KIND.OUT_digit:
                    Menu.Add(new MenuPortItemsList(TEXT("active level"), relayActiveLevels));
                    ShowPortAdjustmentMenu(e.RowIndex, Menu);
                    break;
                case KIND.OUT_PWM:
                    Menu.Add(new MenuPortItemsList(TEXT("frequency"), pwmFrequences));
                    ShowPortAdjustmentMenu(e.RowIndex, Menu);
                    break;
            }
        }

        private void ShowWatchMenu()
        {
            ContextMenuStrip CM = new ContextMenuStrip();
            CM.ShowImageMargin = false;
            CM.ShowCheckMargin = false;
            // The menu's items depend on the current state and are filled in by
            // `AddWatchSaveLoadItemsToMenu`.
            AddWatchSaveLoadItemsToMenu(CM);

            if (CM != null)
                CM.Show(Control.MousePosition);
        }
        private void AddWatchSaveLoadItemsToMenu(ContextMenuStrip CM)
        {
            int selCount = windowElements.SelectedRows.Count;

            // The save-all item is always present and shows the number of grid rows. Save-selected
            // appears only when rows are selected.
            ToolStripItem itemsaveAll = CM.Items.Add(TEXT("save all session settings") + " (" + windowElements.Rows.Count.ToString() + ")");
            itemsaveAll.Click += new EventHandler(item_watchesSaveAll_Click);
            if (selCount > 0)
            {
                ToolStripItem itemsave = CM.Items.Add(TEXT("save selected session settings") + " (" + selCount.ToString() + ")");
                itemsave.Click += new EventHandler(item_watchesSave_Click);
            }
            // Saved values are counted across every project element, not only the rows the grid
            // currently shows, so the load item can appear even when all saved rows are filtered
            // out.
            int numSavedItems = 0;
            foreach (ELEMENT el in PROJECT.Elements.Values)
                if (el.savedValue != "")
                    numSavedItems++;
            if (numSavedItems > 0)
            {
                ToolStripItem itemLoad = CM.Items.Add(TEXT("load session settings") + " (" + numSavedItems.ToString() + ")");
                itemLoad.Click += new EventHandler(item_watchesLoad_Click);
            }
            // The item to restore constants appears only if at least one constant's A field
            // differs from its `K_value`. The scan stops at the first such constant.
            bool constsIsFactory = true;
            foreach (string elem in PROJECT.Elements.Keys)
            {
                ELEMENT element = PROJECT.Elements[elem];
                if (element.Type == KIND.constant)
                    if (RAMcell(elem).A != element.K_value)
                    {
                        constsIsFactory = false;
                        break;
                    }
            }
            if (!constsIsFactory)
            {
                ToolStripItem itemFactory = CM.Items.Add(TEXT("set initial constants"));
                itemFactory.Click += new EventHandler(setFactoryConstants_Click);
            }

            // A row count that differs from `visibleElementsRows` means filters are hiding rows,
            // so an item to reset them is offered.
            if(visibleElementsRows != windowElements.Rows.Count)
            {
                ToolStripItem resetFilters = CM.Items.Add(TEXT("reset selection filters"));
                resetFilters.Click += new EventHandler(resetFiltersElm_Click);
            }
                
        }

        private void setFactoryConstants_Click(object sender, EventArgs e)
        {
            // Every constant in the project gets its A field reset to `K_value`, whether or not
            // its row is visible.
            foreach (string elem in PROJECT.Elements.Keys)
            {
                ELEMENT element = PROJECT.Elements[elem];
                if (element.Type == KIND.constant)
                {
                    RAMcell(elem).A = element.K_value;
                }
            }
            windowElements.Refresh();
        }

        private void resetFiltersElm_Click(object sender, EventArgs e)
        {
            ResetAllFiltersElements();
        }

        private void item_watchesSaveAll_Click(object sender, EventArgs e)
        {
            saveWatches(true);
        }

        private void item_watchesSave_Click(object sender, EventArgs e)
        { 
            saveWatches(false);
        }
        private void saveWatches(bool all)
        {
            // Rows not being saved have their saved value cleared. So "save selected" also erases
            // earlier saved values of every unselected row.
            foreach (DataGridViewRow row in windowElements.Rows)
            {
                string elm = (string)row.Tag;
                ELEMENT element = elementFromRow(row);
                if (all || row.Selected)
                    element.savedValue = RAMcell(elm).A.ToString();
                else
                    element.savedValue = "";
            }
            // After saving, the watch filter flag is set and the project is marked for saving so
            // the saved values are kept.
            hideWatchesFilter = true;
            RequestSave = true;
        }
        private void item_watchesLoad_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in windowElements.Rows)
            {
                string elm = (string)row.Tag;
                ELEMENT element = elementFromRow(row);
                // Only values that parse as integers are loaded. Each is written to both the A and
                // B fields of the element's memory cell; unparsable text leaves the cell
                // unchanged.
                if (element.savedValue != "")
                {
                    bool parsed = int.TryParse(element.savedValue, out int val);
                    if (parsed)
                        RAMcell(elm).A = RAMcell(elm).B = val;
                }
            }

            hideWatchesFilter = true;
        }
        private void ShowPortAdjustmentMenu_ADC(int row)
        {
            // Tag 1 marks the averaging submenu and tag 2 the sensor submenu. Clicking the sensor
            // entry itself, rather than one of its items, opens the current sensor for editing.
            ContextMenuStrip CM = new ContextMenuStrip(){ShowCheckMargin = false,ShowImageMargin = false };
            CM.ItemClicked += new ToolStripItemClickedEventHandler(analogAction_ItemClicked);
            ToolStripMenuItem mav = (ToolStripMenuItem)CM.Items.Add(TEXT("averaging"));
            mav.BackColor = Farbs.menuBackcolor;
            mav.Tag = 1;
            mav.DropDownItemClicked += new ToolStripItemClickedEventHandler(SelectAverage);
            foreach (int v in Averages.Keys)
            {
                ToolStripItem item = mav.DropDownItems.Add(AverageItemText(v));
                // The averaging option currently in use is shown in maroon.
                if (adjustedPortElement.portParameter.Average == v)
                    item.ForeColor = Color.Maroon;
                item.BackColor = Farbs.menuBackcolor;
                item.Tag = v;
            }

            ToolStripMenuItem mse = (ToolStripMenuItem)CM.Items.Add(TEXT("sensor"));
            mse.BackColor = Farbs.menuBackcolor;
            mse.Tag = 2;
            // The tooltip names the sensor the port currently uses, which clicking this entry
            // opens for editing.
            mse.ToolTipText = TEXT("editing") + " " + adjustedPortElement.sensorName;
            mse.DropDownItems.AddRange(CreateSensorsItemsMenuListFromLibrary(true).ToArray());
            mse.DropDownItemClicked += new ToolStripItemClickedEventHandler(SelectSensor_DropDownItemClicked);

            OP.ShowContextMenuUnderDGVcell(CM,windowElements,"icon",row);
        }

        private void analogAction_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int tag = (int)e.ClickedItem.Tag;
            if (tag == 2)
            {
                // Switches the board to sensor design mode and loads the element's current sensor
                // from the library. Clicking the averaging entry (tag 1) does nothing here.
                Dmode = Design.sensor;
                LoadSensorFromLibrary(adjustedPortElement.sensorName);
            }
        }
        private void SelectSensor_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's text is taken as the sensor name, so the library item texts must
            // match sensor names.
            adjustedPortElement.sensorName = e.ClickedItem.Text;
            StoreCurrentEvent(MessageType.portparameter, adjustedPortElementName);
            ReselectDevice_pointPort(adjustedPortElement);
        }


        private void ShowPortAdjustmentMenu(int row, List<MenuPortItemsList> menu)
        {
            ContextMenuStrip CM = new ContextMenuStrip() { ShowCheckMargin = false, ShowImageMargin = false };
            for (int i = 0; i < menu.Count; i++)
            {
                // Option lists with no items are left out, so a kind whose list is empty opens an
                // empty menu.
                if (menu[i].items.Count > 0)
                    CM.Items.Add(CreatePortParameterMenuItemsList(menu[i]));
            }

            int col = windowElements.Columns["icon"].Index;
            Rectangle cr = windowElements.GetCellDisplayRectangle(col, row, true);
            CM.Show(windowElements, cr.X, cr.Y + cr.Height);
        }
        private ToolStripMenuItem CreatePortParameterMenuItemsList(MenuPortItemsList menu)
        {
            // The whole option list is kept in the Tag so the click handler can turn the clicked
            // text back into its index.
            ToolStripMenuItem item = new ToolStripMenuItem(menu.header);
            item.Tag = menu;
            item.BackColor = Farbs.menuBackcolor;
            item.DropDownItemClicked += new ToolStripItemClickedEventHandler(portAdj_DropDownItemClicked);
            for (int i = 0; i < menu.items.Count; i++)
            {
                ToolStripItem it = item.DropDownItems.Add(menu.items[i]);
                it.BackColor = Farbs.menuBackcolor;
                // The option whose index equals the port's `P64` value is highlighted. For
                // example, `P64` = 1 marks the second option.
                if ((int)adjustedPortElement.portParameter.P64 == i)
                    it.ForeColor = Color.Maroon;
            }
            return item;
        }
        private void portAdj_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripMenuItem mainCC = (ToolStripMenuItem)sender;
            MenuPortItemsList mi = (MenuPortItemsList)mainCC.Tag;
            // The stored parameter is the position of the clicked text in the list, so clicking
            // the third option stores 2. If two options had the same text, the first one's index
            // would be stored.
            adjustedPortElement.portParameter.P64 = (ulong)mi.items.IndexOf(e.ClickedItem.Text);
            ReselectDevice_pointPort(adjustedPortElement);
            StoreCurrentEvent(MessageType.portparameter, adjustedPortElementName);
        }

        private void ShowPortItemsForElementsWindow(string elm, int rownum)
        {
            ContextMenuStrip CM = new ContextMenuStrip() { ShowCheckMargin = false, ShowImageMargin = true };

            ELEMENT cc = PROJECT.Elements[elm];

            // A device gets a submenu only if its profile name is among the files in the hardware
            // folder. The file list is read again for every device.
            for (int dn = 0; dn < PROJECT.Devices.Length; dn++)
            {
                DEVICE device = PROJECT.Devices[dn];
                List<string> fileslist = OP.getFileslist(Work.FolderHardware);
                if (fileslist.Contains(device.ProfileName))
                {
                    ToolStripMenuItem devicemenu = new ToolStripMenuItem(device.ProfileName);
                    devicemenu.BackColor = Farbs.menuBackcolor;
                    devicemenu.Tag = dn;
                    devicemenu.DropDownItemClicked += new ToolStripItemClickedEventHandler(portmarkSet_DropDownItemClicked);

                    foreach (string tail in device.Profile.PortTemplates.Keys)
                    {
                        PORTtemplate T = device.Profile.PortTemplates[tail];
                        // Only port templates that accept the element's kind are listed. A
                        // template that already holds an element is shown but disabled.
                        if (T.CanBe.Contains(cc.Type))
                        {
                            ToolStripItem it = devicemenu.DropDownItems.Add(tail);
                            it.Tag = elm;
                            it.BackColor = Farbs.menuBackcolor;
                            if (T.element != "")
                                it.Enabled = false;
                        }
                    }
                    // Devices with no suitable port are left out. The device icon comes from
                    // `imageList_numbers` at the device's index, so that list needs an image for
                    // every device.
                    if (devicemenu.DropDownItems.Count > 0)
                    {
                        CM.Items.Add(devicemenu);
                        devicemenu.Image = imageList_numbers.Images[dn];
                    }
                        
                }
            }
            ToolStripMenuItem transform = (ToolStripMenuItem)CM.Items.Add(TEXT("transform to port"));
            transform.BackColor = Farbs.menuBackcolor;
            transform.DropDownItemClicked += new ToolStripItemClickedEventHandler(transform2port_DropDownItemClicked);
            // The transform submenu lists every `KIND` except the element's own. Each Tag is a
            // {kind, element} pair for `TransformElementType`.
            List<string> all_types_list = Enum.GetNames(typeof(KIND)).ToList();
            for (int i = 0; i < all_types_list.Count; i++)
            {
                if (all_types_list[i] != cc.Type.ToString())
                {
                    string text = ELEMENT.IconAndText[all_types_list[i]].text;
                    ToolStripItem it = transform.DropDownItems.Add(text);
                    it.BackColor = Farbs.menuBackcolor;
                    it.Image = ELEMENT.IconAndText[all_types_list[i]].icon;
                    it.Tag = new string[2] { all_types_list[i], elm };
                }
            }
            // Quick transform items for variable and constant are added below;
            // `AddTransformationItem` skips the one matching the current kind.
            AddTransformationItem(CM, KIND.variable.ToString(), elm, rownum);
            AddTransformationItem(CM, KIND.constant.ToString(), elm, rownum);

            OP.ShowContextMenuUnderDGVcell(CM, windowElements, "port", rownum);

        }
        private void ShowDeviceSelectorAtElementsWindow(string elm, int rownum)
        {
            ContextMenuStrip CM = new ContextMenuStrip() { ShowCheckMargin = false, ShowImageMargin = true};

            ELEMENT cc = PROJECT.Elements[elm];
            
            // The move command is offered only when the right-clicked row is part of the
            // selection, and it then moves the whole selection.
            if (windowElements.Rows[rownum].Selected)
            {
                ToolStripMenuItem moveSelection = (ToolStripMenuItem)CM.Items.Add(TEXT("move the selected at"));
                moveSelection.BackColor = windowElements.RowsDefaultCellStyle.SelectionBackColor;
                moveSelection.DropDownItemClicked += new ToolStripItemClickedEventHandler(MoveSelectedAt_DropDownItemClicked);
                for (int dn = 0; dn < PROJECT.Devices.Length; dn++)
                {
                    // One entry per device, labelled "device #n", with the device index as its
                    // Tag.
                    ToolStripItem item = moveSelection.DropDownItems.Add(NumberOfDeviceText(dn));
                    item.BackColor = Farbs.menuBackcolor;
                    item.Tag = dn;
                }
            }

            OP.ShowContextMenuUnderDGVcell(CM, windowElements, "devnum", rownum);
        }

        private void MoveSelectedAt_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int moveAt = (int)e.ClickedItem.Tag;
            DEVICE device = PROJECT.Devices[moveAt];
            foreach (DataGridViewRow row in windowElements.Rows)
                if (row.Selected)
                {
                    string elm = (string)row.Tag;
                    ELEMENT cc = elementFromRow(row);
                    // A moved port element loses its old port mark and gets a free port on the
                    // target device. Non-port elements only change their device number.
                    cc.Device = moveAt;
                    if (cc.IsPort)
                    {
                        cc.portmark = "";
                        AssignElementToFreePort_oneDevice(elm, moveAt);
                    }
                }
            windowElements.Refresh();
            // Port template references are updated once, after all selected elements have moved.
            Project.SetElementsReferencesInProfilePortTemplates();
            // The event records the names of the moved elements plus a final " -> device n" entry.
            List<string> events = SelectedElementsList;
            events.Add(" -> " + TEXT("device") + moveAt.ToString());
            StoreCurrentEvent(MessageType.portparameter, events);
        }
        private List<string> SelectedElementsList
        {
            get
            {
                // A new list is built on each read, so callers can add to it without touching any
                // shared state.
                List<string> T_sel = new List<string>();
                foreach (DataGridViewRow row in windowElements.SelectedRows)
                    T_sel.Add((string)row.Tag);
                return T_sel;
            }
        }
        private string NumberOfDeviceText(int dev)
            => TEXT("device") + " #" + dev.ToString();
        private void transform2port_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            TransformElementType((string[])e.ClickedItem.Tag);
        }

        private void AddTransformationItem(ContextMenuStrip CM, string kind, string elm, int rownum)
        {
            if (PROJECT.Elements[elm].Type.ToString() == kind)
                return;
            // The proposed name shown in the label comes from `SelectNewBriefName` for the target
            // kind.
            string newName = PROJECT.SelectNewBriefName(kind);
            ToolStripItem item = CM.Items.Add(TEXT("transform to") + " \"" + newName + "\"");
            // The {kind, element} Tag has the same form as the transform submenu items, so both
            // paths end in `TransformElementType`.
            item.Tag = new string[2] { kind, elm };
            item.Image = ELEMENT.IconAndText[kind].icon;
            item.ForeColor = Color.DarkGreen;
            item.Click += new EventHandler(TransformItem_Click);
        }
        private void TransformItem_Click(object sender, EventArgs e)
        {
            // The sender is the menu item created in `AddTransformationItem`, whose Tag holds the
            // {kind, element} pair.
            TransformElementType((string[])((ToolStripMenuItem)sender).Tag);
        }
    }
}
