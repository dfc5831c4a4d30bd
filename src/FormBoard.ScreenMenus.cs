/*
 * Event handlers of the board form that edit a device screen's menu and the rest of the form's
 * menus and editors. Menu rows in menuTable each carry a MENUitem in their Tag, and the handlers
 * act on those objects or on CurrentScreenAdj, the screen being edited, and most edits end with
 * ConfirmScreenChanges. Context menus are built fresh on each click and pass their state to the
 * drop-down click handlers through fields: adjust_B0 and adjustedLampPlace for lamp settings,
 * clickedLamp for trackers. A menu's builder must therefore run before its click handler reads
 * those fields. A screen is written into the project only by button_saveScreen_MouseDown, and only
 * while requestScreenSave is set. The remaining handlers cover project renaming, restoring
 * autosaved projects, search and replace in formulas, and key filtering in the points table.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using libR5;

namespace base5
{
    public partial class FormBoard : eForm
    {
        /// <summary>
        /// Moves the selected menu row one place down by swapping it with the row below.
        /// </summary>
        private void Button_down_MouseDown(object sender, MouseEventArgs e)
        {
            SwapMenuItems(1);
        }

        /// <summary>
        /// Swaps the MENUitem objects of the selected row and the row at sourceRow + direction,
        /// then swaps their levels back, so each row position keeps its nesting level while the
        /// items change places. For example, row 3 at level 1 and row 4 at level 2 with direction 1
        /// leaves row 4's new item at level 2. It expects a selected row and a destination index
        /// inside the table.
        /// </summary>
        private void SwapMenuItems(int direction)
        {
            int sourceRow = menuTable.SelectedRows[0].Index;
            int destRow = sourceRow + direction;
            int sourceLevel = (menuTable.Rows[sourceRow].Tag as MENUitem).level;
            int destinationLevel = (menuTable.Rows[destRow].Tag as MENUitem).level;
            // Only the Tag objects are exchanged; the rows themselves stay where they are.
            object temp = menuTable.Rows[sourceRow].Tag;
            menuTable.Rows[sourceRow].Tag = menuTable.Rows[destRow].Tag;
            menuTable.Rows[destRow].Tag = temp;
            (menuTable.Rows[sourceRow].Tag as MENUitem).level = destinationLevel;
            (menuTable.Rows[destRow].Tag as MENUitem).level = sourceLevel;

            // The selection moves to the destination row, so repeated presses keep moving the same
            // item.
            menuTable.ClearSelection();
            menuTable.Rows[destRow].Selected = true;

            ConfirmScreenChanges();
        }

        /// <summary>
        /// These handlers only report a change; the control that was pressed does not change how
        /// they act.
        /// </summary>
        private void Button_RGBblinker0_MouseDown(object sender, MouseEventArgs e)
        {
            ConfirmScreenChanges();
        }

        private void Button_RGBblinker1_MouseDown(object sender, MouseEventArgs e)
        {
            ConfirmScreenChanges();
        }

        private void button_sound_MouseDown(object sender, MouseEventArgs e)
        {
            ConfirmScreenChanges();
        }

        /// <summary>
        /// timer1000 runs only while the button is held; soundSample_MouseEnter and
        /// selectSound_DropDownClosed also start and stop it.
        /// </summary>
        private void button_playSound_MouseDown(object sender, MouseEventArgs e)
        {
            timer1000.Start();
        }

        private void button_playSound_MouseUp(object sender, MouseEventArgs e)
        {
            timer1000.Stop();
        }

        /// <summary>
        /// Hover highlight for a mask label; leaving restores colorLabelMaskDefault.
        /// </summary>
        private void Label_mask_MouseEnter(object sender, EventArgs e)
        {
            (sender as Label).ForeColor = Color.Black;
        }

        private void Label_mask_MouseLeave(object sender, EventArgs e)
        {
            (sender as Label).ForeColor = colorLabelMaskDefault;
        }

        /// <summary>
        /// collapsedMenuTree is also set by MenuTree_AfterCollapse and MenuTree_AfterExpand, so the
        /// flag follows the tree whichever way it changes.
        /// </summary>
        private void Button_collapse_Click(object sender, EventArgs e)
        {
            collapsedMenuTree = !collapsedMenuTree;
        }

        /// <summary>
        /// With exactly one row selected, a left press moves the selection to the row whose index
        /// is the selected item's click value and starts timer_hold, which button_encoder_MouseUp
        /// stops. Any other button, or any other count of selected rows, does nothing.
        /// </summary>
        private void button_encoder_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                if (menuTable.SelectedRows.Count == 1)
                {
                    int rn = menuTable.SelectedRows[0].Index;
                    MENUitem itm = menuTable.Rows[rn].Tag as MENUitem;
                    menuTable.ClearSelection();
                    // itm.click is cast to int and used directly as a row index in menuTable.
                    menuTable.Rows[(int)itm.click].Selected = true;
                    timer_hold.Start();
                }
        }

        private void button_encoder_MouseUp(object sender, MouseEventArgs e)
        {
            timer_hold.Stop();
        }

        /// <summary>
        /// Rebuilds the list from the current project's screen names each time it is shown and
        /// opens it just below the name box. Its items carry no Tag, so
        /// loadPanelmenu_DropDownItemClicked looks them up by name in the current project.
        /// </summary>
        private void ShowScreensListMenu()
        {
            screensListMenu.Items.Clear();
            // The menu is shared, so its handler is removed before it is added: one click loads once.
            screensListMenu.ItemClicked -= new ToolStripItemClickedEventHandler(loadPanelmenu_DropDownItemClicked);
            screensListMenu.ItemClicked += new ToolStripItemClickedEventHandler(loadPanelmenu_DropDownItemClicked);

            List<string> panels = Project.GetScreensNamesList();
            // The returned list is sorted in place, so the entries appear in alphabetical order.
            panels.Sort();
            for (int i = 0; i < panels.Count; i++)
            {
                ToolStripItem tsi = screensListMenu.Items.Add(panels[i]);
                tsi.BackColor = Farbs.menuBackcolor;
            }
            screensListMenu.Show(EditBox_screenName, 0, EditBox_screenName.Height);
        }

        /// <summary>
        /// Acts only while the name box is read-only: a left press lists the project's screens and
        /// a right press opens the actions menu. In an editable box, clicks fall through to normal
        /// editing.
        /// </summary>
        private void EditBox_screenName_MouseDown(object sender, MouseEventArgs e)
        {
            EditBox editor = sender as EditBox;

            if (editor.ReadOnly)
            {
                if (e.Button == MouseButtons.Left)
                {
                    ShowScreensListMenu();
                }
                else if (e.Button == MouseButtons.Right)
                {
                    ShowMenuActions();
                }
            }
        }

        /// <summary>
        /// Builds a new actions menu on each call: create a screen, load a screen from any project,
        /// choose the digit count and, only when the box names a screen of the current project,
        /// delete it.
        /// </summary>
        private void ShowMenuActions()
        {
            ContextMenuStrip CMenu = new ContextMenuStrip()
            {
                ShowImageMargin = false, // убираем разделитель
                ShowCheckMargin = false  // убираем метки
            };

            CMenu.Items.Add(TEXT("create new menu"), null, newScreen_ItemClicked);

            ToolStripMenuItem menuPanels = (ToolStripMenuItem)CMenu.Items.Add(TEXT("load the panel menu"));
            // read is true here, so each project submenu forwards clicks on its screen entries to
            // loadPanelmenu_DropDownItemClicked.
            CreateProjectsScreensMenuList(menuPanels, true);

            ToolStripMenuItem selectDigits = (ToolStripMenuItem)CMenu.Items.Add(TEXT("select digits count"));
            selectDigits.DropDownItemClicked += new ToolStripItemClickedEventHandler(selectDigits_DropDownItemClicked);
            // Each ScreenType key of SCREEN.dcount gives an entry labelled with its count, and the
            // ScreenType kept in Tag is what selectDigits_DropDownItemClicked reads back.
            foreach (ScreenType v in SCREEN.dcount.Keys)
            {
                ToolStripItem tsi = selectDigits.DropDownItems.Add(SCREEN.dcount[v].ToString());
                tsi.Tag = v;
            }

            string scn = EditBox_screenName.Text;
            bool existed;
            // Only the existence flag is used; the returned screen is ignored.
            Project.GetScreenByName(scn, out existed);
            if(existed)
            {
                string tx = TEXT("delete menu") + " \"" + scn + "\" " + TEXT("from the project");
                ToolStripItem tsiDelete = CMenu.Items.Add(tx, null, deleteScreen_ItemClicked);
                // The delete entry stays visible but is disabled when the screens list is empty.
                tsiDelete.Enabled = screens.Count > 0;
                tsiDelete.ForeColor = Color.Red;
            }

            CMenu.Show(EditBox_screenName, 0, EditBox_screenName.Height);
        }

        /// <summary>
        /// Adds one submenu per project name and fills it by reading that project's file from disk
        /// and splitting it into entries. Every entry whose first field equals
        /// PROJECT.textDelimiter_screen becomes a SCREEN built from its second field. The current
        /// project and the current device's screen in it are drawn in maroon.
        /// </summary>
        private void CreateProjectsScreensMenuList(ToolStripMenuItem item, bool read)
        {
            List<string> projects = OP.getProjectsNamesList();
            for (int i = 0; i < projects.Count; i++)
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)item.DropDownItems.Add(projects[i]);
                tsmi.BackColor = Farbs.menuBackcolor;
                if (projects[i] == Project.Name) tsmi.ForeColor = Color.Maroon;
                // The handler sits on the project submenu, so a click on one of its screen entries
                // arrives with that entry as ClickedItem.
                if (read) tsmi.DropDownItemClicked += new ToolStripItemClickedEventHandler(loadPanelmenu_DropDownItemClicked);
                // Every project file is read again each time the menu is built, using
                // Encoding.Default.
                string prcText = File.ReadAllText(Work.FolderPROJECTS + projects[i] + PROJECT.fileExtention_project, Encoding.Default);
                List<string[]> lsprc = PROJECT.SplitProjectText(prcText);

                foreach (string[] l in lsprc)
                {
                    if (l[0] == PROJECT.textDelimiter_screen)
                    {
                        SCREEN p = new SCREEN(l[1]);
                        ToolStripItem smi = tsmi.DropDownItems.Add(p.name);
                        smi.BackColor = Farbs.menuBackcolor;
                        // Only screens of other projects get the parsed SCREEN in Tag;
                        // loadPanelmenu_DropDownItemClicked relies on this to tell them apart from
                        // the current project's screens.
                        if (projects[i] != Project.Name) smi.Tag = p;
                        if (projects[i] == Project.Name && CurrentDevice.screenName == p.name) smi.ForeColor = Color.Maroon;
                    }
                }
            }
        }

        /// <summary>
        /// Refuses when the current device profile has no embedded screen type. Otherwise it takes
        /// a name not yet used in the project, starting from "panel", and makes a new empty screen
        /// of the device's embedded type the edited screen.
        /// </summary>
        private void newScreen_ItemClicked(object sender, EventArgs e)
        {
            if (CurrentDevice.Profile.EmbeddedScreen == ScreenType.none)
            {
                mWindow.ShowError(TEXT("device is not selected") + "\n" + TEXT("or has no embedded screen"));
                return;
            }

            string tag = OP.newNameSelect(Project.GetScreensNamesList(), TEXT("panel"));
            CurrentScreenAdj = new SCREEN(CurrentDevice.Profile.EmbeddedScreen, tag);
            ConfirmScreenChanges();
        }

        /// <summary>
        /// Screens of the current project are looked up by the clicked entry's text, which covers
        /// items without a Tag.
        /// </summary>
        private void loadPanelmenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // A screen of another project comes from its file and waits to be saved here.
            if (e.ClickedItem.Tag is SCREEN other)
            {
                CurrentScreenAdj = other;
                // requestScreenSave makes the next press of the save button add the loaded screen
                // to this project.
                requestScreenSave = true;
            }
            else
                CurrentScreenAdj = Project.GetScreenByName(e.ClickedItem.Text);
        }

        /// <summary>
        /// The Tag was set to a ScreenType in ShowMenuActions; the type is stored on the edited
        /// screen and the visible digits and lamps follow it.
        /// </summary>
        private void selectDigits_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ScreenType t = (ScreenType)e.ClickedItem.Tag;
            CurrentScreenAdj.type = t;
            SetDigitsAndLampsQuantity(t);
            ConfirmScreenChanges();
        }

        /// <summary>
        /// Lamp i and digit i are shown only when i is below the digit count of t. For example,
        /// with a count of 4 and 8 lamps, indices 0 to 3 are shown and 4 to 7 are hidden. It
        /// assumes Digits has at least as many entries as Lamps.
        /// </summary>
        private void SetDigitsAndLampsQuantity(ScreenType t)
        {
            for (int i = 0; i < Lamps.Count; i++)
            {
                Lamps[i].Visible = Digits[i].Visible = i < SCREEN.DigitsCount(t);
            }
        }

        /// <summary>
        /// Finds the first project screen whose name equals the name box text, removes it from
        /// screens, clears screenName on every device that showed it, and logs the deletion. The
        /// loop stops at the first match. Afterwards the first remaining screen, or a new unnamed
        /// screen of the device's embedded type, becomes the edited screen.
        /// </summary>
        private void deleteScreen_ItemClicked(object sender, EventArgs e)
        {
            foreach (var item in Project.screens)
                if (item.name == EditBox_screenName.Text)
                {
                    screens.Remove(item);
                    foreach (DEVICE d in PROJECT.Devices) if (d.screenName == item.name) d.screenName = "";
                    StoreCurrentEvent(MessageType.delmember, item.name + " (" + Project.Name + ")");
                    break;
                }

            if (screens.Count > 0)
                CurrentScreenAdj = screens[0];
            else
            {
                CurrentScreenAdj = new SCREEN(CurrentDevice.Profile.EmbeddedScreen, "");
            }
        }

        private void MenuTree_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            collapsedMenuTree = true;
        }

        private void MenuTree_AfterExpand(object sender, TreeViewEventArgs e)
        {
            collapsedMenuTree = false;
        }

        /// <summary>
        /// Applies only when one item of type subscreen or toScreen is selected. A left click on
        /// the empty part of a digit panel, where GetChildAtPoint finds no control, toggles that
        /// digit's mask.
        /// </summary>
        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            if (SingleSelectedItem == null) return;

            if (SingleSelectedItem.Type == MenuItemType.subscreen || SingleSelectedItem.Type == MenuItemType.toScreen)
            {
                Panel P = (Panel)sender;
                Control C = P.GetChildAtPoint(new Point(e.X, e.Y));
                // GetPanelIndex turns the clicked panel into the digit number used by the mask
                // calls.
                int dig = GetPanelIndex(P);

                if (e.Button == MouseButtons.Left)
                {
                    if (C == null)
                    {
                        SingleSelectedItem.SetMask(dig, !SingleSelectedItem.MaskEnabled(dig));
                        ConfirmScreenChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Clicking the mask label on a digit panel turns that digit's mask off.
        /// </summary>
        private void LabelMask_MouseDown(object sender, MouseEventArgs e)
        {
            Label l = (Label)sender;
            Panel P = (Panel)l.Parent;
            int dig = GetPanelIndex(P);
            DisableDigitMask(dig);
        }

        private void DisableDigitMask(int dig)
        {
            SingleSelectedItem.SetMask(dig, false);
            ConfirmScreenChanges();
        }

        /// <summary>
        /// Ctrl+click cycles the segment colour index and stores it in the general config file. A
        /// plain click toggles the clicked segment in the mask, but only when one selected item can
        /// be masked.
        /// </summary>
        private void segment_Click(object sender, EventArgs e)
        {
            if (Control.ModifierKeys.HasFlag(Keys.Control))
            {
                // The & 3 keeps the index in 0..3: from 3 it goes to 4 & 3 = 0.
                colselindx = (colselindx + 1) & 3;
                OP.writeParameterToGeneralConfigFile(colselindx.ToString(), "segmentsColor:");
                Sound.Pik1();
            }
            else
            {
                Button B = (Button)sender;
                Panel P = (Panel)B.Parent;
                int dig = GetPanelIndex(P);
                if (SingleSelectedItem != null && SingleSelectedItem.CanBeMasked) ToggleMaskSegment(B, dig);
            }
        }

        /// <summary>
        /// If the digit's mask is already on, flips one bit of maskArray; otherwise the first click
        /// only turns the digit's mask on. Each digit owns 8 bits, and the segment's bit comes from
        /// DecodeSegmentWeight, keyed by the button's Tag string.
        /// </summary>
        private void ToggleMaskSegment(Button B, int dig)
        {
            string tagString = (string)B.Tag;
            if (SingleSelectedItem.MaskEnabled(dig))
            {
                int bits = DecodeSegmentWeight[tagString];
                // + binds tighter than <<, so the shift is by dig * 8 + bits. For example, digit 2
                // and weight 3 flip bit 19.
                SingleSelectedItem.maskArray ^= 1L << dig * 8 + bits;
            }
            else
            {
                SingleSelectedItem.SetMask(dig, true);
            }

            ConfirmScreenChanges();
        }

        private void button_itemElement_MouseDown(object sender, MouseEventArgs e)
        {
            eldest = ElementBriefDestination.brief;
        }

        /// <summary>
        /// adjust_B0 chooses whether the lamp menu edits the lamp's B0 or B1 settings; the click
        /// handlers read it later.
        /// </summary>
        private void Button_0_MouseDown(object sender, MouseEventArgs e)
        {
            adjust_B0 = true;
            ShowLampAdjustsMenu((Button)sender);
        }

        private void Button_1_MouseDown(object sender, MouseEventArgs e)
        {
            adjust_B0 = false;
            ShowLampAdjustsMenu((Button)sender);
        }

        /// <summary>
        /// Records the clicked lamp's index for the click handlers, then builds a colour submenu, a
        /// flash submenu and, for B1 only, a sound submenu. Each entry's Tag holds the value its
        /// handler applies.
        /// </summary>
        private void ShowLampAdjustsMenu(Button B)
        {
            ContextMenuStrip CMenu = new ContextMenuStrip()
            {
                ShowImageMargin = false, // убираем разделитель
                ShowCheckMargin = false  // убираем метки
            };

            adjustedLampPlace = DefineClickedLampIndex(B);
            ToolStripMenuItem selectRGB = (ToolStripMenuItem)CMenu.Items.Add(TEXT("select color"));
            selectRGB.BackColor = Farbs.menuBackcolor;
            selectRGB.DropDownItemClicked += new ToolStripItemClickedEventHandler(selectRGB_DropDownItemClicked);

            // The loop stops at Count - 1, so the last RGBcolors entry is not offered. Each entry
            // gets a 19 by 12 swatch filled with its colour and keeps its index in Tag.
            for (int i = 0; i < RGBcolors.Count - 1; i++)
            {
                ToolStripItem tsi = selectRGB.DropDownItems.Add(TEXT(RGBcolors[i].name));
                tsi.BackColor = Farbs.menuBackcolor;
                Bitmap bm = new Bitmap(19, 12);
                using Graphics g = Graphics.FromImage(bm);
                using SolidBrush swatch = new SolidBrush(RGBcolors[i].color);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.Transparent);
                g.FillRectangle(swatch, 0, 0, bm.Width, bm.Height);
                tsi.Image = bm;
                tsi.ImageScaling = ToolStripItemImageScaling.None;
                tsi.Tag = i;
            }

            ToolStripMenuItem selectFlashing = (ToolStripMenuItem)CMenu.Items.Add(TEXT("select flash"));
            selectFlashing.BackColor = Farbs.menuBackcolor;
            selectFlashing.DropDownItemClicked += new ToolStripItemClickedEventHandler(selectFlashingMode_DropDownItemClicked);

            // Entries come from the keys of blinkText, and the BlinkerType key in Tag is read back
            // as an int by selectFlashingMode_DropDownItemClicked.
            foreach (BlinkerType k in blinkText.Keys)
            {
                ToolStripItem tsi = selectFlashing.DropDownItems.Add(TEXT(blinkText[k]));
                tsi.BackColor = Farbs.menuBackcolor;
                tsi.Tag = k;
            }

            if (!adjust_B0)
            {
                ToolStripMenuItem selectSound = (ToolStripMenuItem)CMenu.Items.Add(TEXT("select sound"));
                selectSound.BackColor = Farbs.menuBackcolor;
                selectSound.DropDownItemClicked += new ToolStripItemClickedEventHandler(selectItemSound_DropDownItemClicked);
                // Closing the sound list stops the sample timer that hovering over an entry
                // starts.
                selectSound.DropDownClosed += selectSound_DropDownClosed;
                for (int i = 0; i < beeps.Count; i++)
                {
                    // The label is the sound index itself, which soundSample_MouseEnter parses
                    // back from the text.
                    ToolStripItem tsi = selectSound.DropDownItems.Add(i.ToString());
                    tsi.BackColor = Farbs.menuBackcolor;
                    tsi.MouseEnter += soundSample_MouseEnter;
                    tsi.Tag = i;
                }
            }

            CMenu.Show(B, 0, B.Height);
        }

        /// <summary>
        /// Parses the hovered entry's text into soundSample and starts timer1000. If the text does
        /// not parse, TryParse leaves soundSample at 0.
        /// </summary>
        private void soundSample_MouseEnter(object sender, EventArgs e)
        {
            ToolStripItem tsi = (ToolStripItem)sender;
            int.TryParse(tsi.Text, out soundSample);
            timer1000.Start();
        }

        private void selectSound_DropDownClosed(object sender, EventArgs e)
        {
            timer1000.Stop();
        }

        private void selectRGB_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // ci is an index into RGBcolors, taken from the Tag set in ShowLampAdjustsMenu.
            int ci = (int)e.ClickedItem.Tag;
            // DoForAllSelectedItems applies the change to every M, each at the same lamp index.
            if (adjust_B0) DoForAllSelectedItems(M => M.lamps[adjustedLampPlace].B0.ColorIndex = ci);
            else DoForAllSelectedItems(M => M.lamps[adjustedLampPlace].B1.ColorIndex = ci);
            ConfirmScreenChanges();
        }

        /// <summary>
        /// Sets the flash mode of B0 or B1 at adjustedLampPlace on every selected item, depending
        /// on which button opened the menu.
        /// </summary>
        private void selectFlashingMode_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int ci = (int)e.ClickedItem.Tag;
            if (adjust_B0) DoForAllSelectedItems(M => M.lamps[adjustedLampPlace].B0.Blink = ci);
            else DoForAllSelectedItems(M => M.lamps[adjustedLampPlace].B1.Blink = ci);
            ConfirmScreenChanges();
        }

        /// <summary>
        /// The sound belongs to the lamp itself, not to B0 or B1, so adjust_B0 is not consulted.
        /// </summary>
        private void selectItemSound_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int ci = (int)e.ClickedItem.Tag;
            DoForAllSelectedItems(M => M.lamps[adjustedLampPlace].Sound = ci);
            ConfirmScreenChanges();
        }

        /// <summary>
        /// A left press records which lamp's tracker is pointed at and makes tracker the element
        /// destination. A right press opens a menu that offers deletion only when that lamp has a
        /// sameTrack value; otherwise the menu is shown empty.
        /// </summary>
        private void Button_tracker_MouseDown(object sender, MouseEventArgs e)
        {
            Button B = (Button)sender;

            if (e.Button == MouseButtons.Left)
            {
                pointedTracker = DefineClickedLampIndex(B);
                eldest = ElementBriefDestination.tracker;
            }
            else
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip CMenu = new ContextMenuStrip()
                {
                    ShowImageMargin = false, // убираем разделитель
                    ShowCheckMargin = false  // убираем метки
                };

                clickedLamp = DefineClickedLampIndex(B);
                if (Lamps[clickedLamp].sameTrack != "")
                {
                    ToolStripItem tsiDeleteTracker = CMenu.Items.Add(TEXT("delete tracker"));
                    tsiDeleteTracker.ForeColor = Color.Red;
                    tsiDeleteTracker.Tag = 1;
                }

                CMenu.ItemClicked += new ToolStripItemClickedEventHandler(lampAction_ItemClicked);
                CMenu.Show(B, 0, B.Height);
            }
        }

        /// <summary>
        /// Finds the lamp whose control holds the button; IndexOf returns -1 if that control is not
        /// in Lamps.
        /// </summary>
        private int DefineClickedLampIndex(Button B)
        {
            LAMP L = (LAMP)B.Parent; return Lamps.IndexOf(L);
        }

        /// <summary>
        /// Action 1 clears TrackElement at clickedLamp on every selected item; any other Tag
        /// changes nothing before ConfirmScreenChanges.
        /// </summary>
        private void lampAction_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int action = (int)e.ClickedItem.Tag;
            switch (action)
            {
                case 1: // delete
                    DoForAllSelectedItems(M => M.lamps[clickedLamp].TrackElement = "");
                    break;
            }

            ConfirmScreenChanges();
        }

        private void EditBox_screenName_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Escape closes the list as a key does: under Mono, Close() leaves the hidden list holding the keyboard.
            Message esc = Message.Create(screensListMenu.Handle, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
            // The message goes through the list's own key pre-processing, so it closes the way a
            // real Escape press would.
            screensListMenu.PreProcessMessage(ref esc);
        }

        /// <summary>
        /// Toggles the alarm flag of the edited screen.
        /// </summary>
        private void button_alarm_Click(object sender, EventArgs e)
        {
            CurrentScreenAdj.AlarmEnabled = !CurrentScreenAdj.AlarmEnabled;
            ConfirmScreenChanges();
        }

        private void button_toggleTimeout_MouseDown(object sender, MouseEventArgs e)
        {
            if (menuTable.SelectedRows.Count == 0) return;
            // When any selected row has its timeout on, every selected row is set off; otherwise
            // every selected row is set on.
            bool anyTimeoutEnabled = false;
            // Example: if one selected row has its timeout on and another has it off, both end up
            // off; if all are off, all are turned on.
            for (int r = 0; r < menuTable.Rows.Count; r++)
                if (menuTable.Rows[r].Selected)
                {
                    MENUitem mr = menuTable.Rows[r].Tag as MENUitem;
                    anyTimeoutEnabled |= mr.TimeoutEnabled;
                }

            foreach (DataGridViewRow r in menuTable.SelectedRows)
            {
                MENUitem m = r.Tag as MENUitem;
                m.TimeoutEnabled = !anyTimeoutEnabled;
            }
            ConfirmScreenChanges();
        }

        /// <summary>
        /// Does nothing unless requestScreenSave is set. Otherwise it handles a rename, replaces
        /// any project screen with the same name, rebuilds the item list from the table rows, adds
        /// the result to screens, logs the save and requests a silent project save.
        /// </summary>
        private void button_saveScreen_MouseDown(object sender, MouseEventArgs e)
        {
            if (requestScreenSave)
            {
                string pname = EditBox_screenName.Text;
                // A new name in the box renames the screen, and the boards that show it follow.
                var renamed = Project.GetScreenByName(CurrentScreenAdj.name, out bool hadOld);
                if (hadOld && CurrentScreenAdj.name != pname)
                {
                    Project.screens.Remove(renamed);
                    foreach (DEVICE d in PROJECT.Devices) if (d.screenName == CurrentScreenAdj.name) d.screenName = pname;
                }
                CurrentScreenAdj.name = pname;
                // удаляем старый экран с сохраняемым именем
                var screenSaved = Project.GetScreenByName(pname, out bool existed);
                if (existed) Project.screens.Remove(screenSaved);

                // Items are collected in row order, so the table's order is the order that gets
                // saved.
                CurrentScreenAdj.items.Clear();
                // собираем элементы в меню
                for (int i = 0; i < menuTable.Rows.Count; i++)
                {
                    CurrentScreenAdj.items.Add(menuTable.Rows[i].Tag as MENUitem);
                }

                // What is added is a SCREEN built from the text of TextWithMeta(), not the
                // CurrentScreenAdj object itself.
                screens.Add(new SCREEN(CurrentScreenAdj.TextWithMeta()));

                requestScreenSave = false;
                Sound.Camera();
                StoreCurrentEvent(MessageType.SavedScreen, pname + " (" + Project.Name + ")");

                RequestSaveSilent();
            }
        }

        private void menuTree_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
        }

        /// <summary>
        /// Disables the entry for the mode already active, so only another mode can be chosen.
        /// </summary>
        private void toolStripMenuItem_Dmode_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripMenuItem mi in toolStripMenuItem_Dmode.DropDownItems)
            {
                mi.Enabled = (Design)mi.Tag != Dmode;
            }
        }

        private void toolStripMenuItem_Dmode_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SelectDmode(e.ClickedItem);
        }

        /// <summary>
        /// Sets Dmode, then copies the chosen item's width, text and colours onto the top menu
        /// item. If Dmode reads back as a different value after being set, the top item is left
        /// unchanged.
        /// </summary>
        private void SelectDmode(ToolStripItem item)
        {
            Dmode = (Design)item.Tag;
            if (Dmode != (Design)item.Tag) return;
            toolStripMenuItem_Dmode.Width = item.Width;
            toolStripMenuItem_Dmode.Text = item.Text;
            toolStripMenuItem_Dmode.BackColor = item.BackColor;
            toolStripMenuItem_Dmode.ForeColor = item.ForeColor;
        }

        private void toolStripMenuItem_Dmode_MouseDown(object sender, MouseEventArgs e)
        {
            // A right press selects the design mode directly, without opening the list.
            if (e.Button == MouseButtons.Right) SelectDmode(toolStripMenuItem_design);
        }

        /// <summary>
        /// The stack window state is kept only as the button's text colour: setting it to true
        /// paints the button maroon, and any colour other than colorButtonStackForeDefault reads as
        /// true.
        /// </summary>
        private bool ShowStackWindow { get => button_stack.ForeColor != colorButtonStackForeDefault; set => _ = (value) ? button_stack.ForeColor = Color.Maroon : button_stack.ForeColor = colorButtonStackForeDefault; }

        private void button_stack_Click(object sender, EventArgs e)
        {
            ShowStackWindow = !ShowStackWindow;
        }

        private void panel_debug_Resize(object sender, EventArgs e)
        {

        }

        private void button_stack_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The label text is read as a scenario row number and that row is selected and scrolled
        /// into view; text that does not parse selects row 0.
        /// </summary>
        private void label_editEpisodeNumber_Click(object sender, EventArgs e)
        {
            int.TryParse(label_editEpisodeNumber.Text, out int rowNumber);

            dgv_scenario.Rows[rowNumber].Selected = true;
            ScrollToSelectedRowsIFTheyAreNotVisible(dgv_scenario);
        }

        private void outputW_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = outputW.Rows[e.RowIndex];
            DataGridViewCell cell = row.Cells[e.ColumnIndex];
            // The row's Tag indexes chronology, and that entry's time is shown in the tip.
            Chron ev = chronology[(int)row.Tag];
            string tm = RTCC.GetSimpleTimeString(ev.time);

            SetTipForCell(cell, Syntax.DoubleClickText + TEXT("return to state of") + "  " + tm);
        }

        private void outputW_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            ClearCelltip();
        }

        /// <summary>
        /// Enter renames the project. Every key is then filtered: only letters, digits, the symbols
        /// in Syntax.projectNameEnabledSymbols and backspace reach the box.
        /// </summary>
        private void toolStripTextBox_rename_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // The project file is renamed on disk before Project.Name changes; if the name is
                // empty or the move fails (the target exists), the name stays as it was.
                string prevName = Work.FolderPROJECTS + Project.Name + PROJECT.fileExtention_project;
                string renamedName = Work.FolderPROJECTS + toolStripTextBox_rename.Text + PROJECT.fileExtention_project;
                if (toolStripTextBox_rename.Text == "") { Sound.Error2(); return; }
                try { File.Move(prevName, renamedName); } catch (IOException) { Sound.Error2(); return; }
                // Project.Name changes only after File.Move has succeeded, so a failed move leaves
                // both the file and the name as they were.
                Project.Name = toolStripTextBox_rename.Text;
                Sound.Camera();
                toolStripMenuItem_Pname.HideDropDown();
            }

            if (!Syntax.projectNameEnabledSymbols.Contains(e.KeyChar) && !Char.IsLetterOrDigit(e.KeyChar)) e.Handled = true;
            if (e.KeyChar == (char)Keys.Back) e.Handled = false;
        }

        private void toolStripTextBox_rename_Enter(object sender, EventArgs e)
        {

        }

        // Under Mono, Return in the box closes the drop-down as a click on the box, and no key reaches the box.
        private void toolStripTextBox_rename_Click(object sender, EventArgs e)
        {
            // Checks the Return key state through the WPF Keyboard class and forwards it as an
            // Enter key press to the rename handler.
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.Return)) toolStripTextBox_rename_KeyPress(sender, new KeyPressEventArgs('\r'));
        }

        /// <summary>
        /// Keeps the name from before editing and puts the current name in the box each time the
        /// drop-down opens.
        /// </summary>
        private void ToolStripMenuItem_rename_DropDownOpening(object sender, EventArgs e)
        {
            projNameBeforeEditing = Project.Name;
            toolStripTextBox_rename.Text = Project.Name;
        }

        private void button_closeSearch_Click(object sender, EventArgs e)
        {
            panel_search.Visible = false;
        }

        /// <summary>
        /// Sums the replacements made in all episodes of the current scenario; the sound and the
        /// logged event happen only when at least one replacement was made.
        /// </summary>
        private void button_replaceAll_Click(object sender, EventArgs e)
        {
            int replacingsCount = 0;
            foreach (EPISODE ep in CurrentScenario.Episodes) replacingsCount += ep.ReplaceNominals(comboBox_find.Text, textBox_replace.Text);
            if (replacingsCount > 0)
            {
                Sound.Ok();
                StoreCurrentEvent(MessageType.Replacings, comboBox_find.Text + " -> " + textBox_replace.Text);
            }
        }

        private void comboBox_find_DropDownClosed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The list is rebuilt from the scenario's formulas each time it drops down, so it reflects
        /// the current text.
        /// </summary>
        private void comboBox_find_DropDown(object sender, EventArgs e)
        {
            CreateReferencesListFromFormulas();
            comboBox_find.Items.Clear();
            foreach (string item in searchList) comboBox_find.Items.Add(item);
        }

        /// <summary>
        /// Collects the nominal of each Formula primitive across all episodes, once per distinct
        /// value, in the order first met.
        /// </summary>
        private void CreateReferencesListFromFormulas()
        {
            searchList.Clear();
            foreach (EPISODE ep in CurrentScenario.Episodes)
            {
                foreach (Prim pr in ep.primitives)
                {
                    if (pr.mnemo == ASM.Mnemonic.Formula && !searchList.Contains(pr.nominal))
                    {
                        searchList.Add(pr.nominal);
                    }
                }
            }
        }

        /// <summary>
        /// A left press replaces the item's own drop-down with the project selection menu, placed
        /// under the item by offsetting the menu strip's screen position by the item's left edge
        /// and height. A right press opens the normal drop-down.
        /// </summary>
        private void ToolStripMenuItem_project_MouseDown(object sender, MouseEventArgs e)
        {
            ToolStripMenuItem PO = (ToolStripMenuItem)sender;
            if (e.Button == MouseButtons.Left)
            {
                PO.HideDropDown();
                var cst = CreateProjectSelectionMenu();
                var P = PointToScreen(menuStrip_main.Location);
                P.Offset(PO.Bounds.Left, PO.Height);
                cst.Show(P);
            }else if (e.Button == MouseButtons.Right)
            {
                PO.ShowDropDown();
            }
        }

        private void toolStripMenuItem_Pname_DropDownOpening(object sender, EventArgs e)
        {

            // Lists files in the archive folder whose names start with PROJECT.autoSaveSign, shown
            // with the first character removed.
            ToolStripMenuItem_autosaved.DropDownItems.Clear();

            var autosavedList = OP.getFileslist(Work.FolderArchiveDeleted, PROJECT.fileExtention_project);
            foreach (string s in autosavedList)
            {
                if (s.StartsWith(PROJECT.autoSaveSign))
                {
                    ToolStripItem tsi = ToolStripMenuItem_autosaved.DropDownItems.Add(s.Substring(1));
                    tsi.BackColor = Farbs.menuBackcolor;
                }
            }
        }

        /// <summary>
        /// Rebuilds the file name from the sign, the shown text and the project extension, loads it
        /// as a new chronology entry and extracts it. It then takes the shown text as the project
        /// name, switches to Create mode, hides unused devices and clears RequestSave.
        /// </summary>
        private void ToolStripMenuItem_autosaved_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string fileName = PROJECT.autoSaveSign + e.ClickedItem.Text + PROJECT.fileExtention_project;
            string data = File.ReadAllText(Work.FolderArchiveDeleted + fileName, Encoding.Default);
            var ch = new Chron(MessageType.FileLoaded, new ProjectFull(e.ClickedItem.Text, data), 0, fileName);
            StoreChrone(ch);
            ExtractChronology(CurrentChrone);
            Project.Name = e.ClickedItem.Text;

            Dmode = Design.Create;
            HideUnusedDevices = true;
            RequestSave = false;
        }

        private void Points_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the header row gives index -1 and starts no edit.
            if (e.RowIndex == -1) return;
            PointsTable.BeginEdit(false);
        }

        private void PointTable_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The same editing control can be shown again for later edits, so the style and
            // handler are reapplied each time.
            ESBox = (DataGridViewTextBoxEditingControl)e.Control;
            ESBox.BackColor = Farbs.editor_backActive;
            // An empty ContextMenu takes the place of the text box's built-in one.
            ESBox.ContextMenu = new ContextMenu();
            // Editing controls are reused, so KeyPress is removed before it is added each time an
            // editor is shown.
            ESBox.KeyPress -= ESBox_KeyPress;
            ESBox.KeyPress += ESBox_KeyPress;
        }

        /// <summary>
        /// Filters keys in the points editor: column X takes only digits and backspace, and column
        /// Y follows the rule below. Other columns are not filtered.
        /// </summary>
        private void ESBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool backing = e.KeyChar == (char)Keys.Back;
            bool dig = Char.IsDigit(e.KeyChar);
            // The decimal separator comes from Common.culture, so the Y column accepts "," instead
            // of "." where that culture uses a comma.
            string separ = Common.culture.NumberFormat.NumberDecimalSeparator;
            bool pointer = e.KeyChar.ToString() == separ;
            if (PointsTable.CurrentCell.ColumnIndex == PointsTable.Columns["X"].Index)
            {
                e.Handled = !dig && !backing;
            }
            else if (PointsTable.CurrentCell.ColumnIndex == PointsTable.Columns["Y"].Index)
            {
                // Y accepts digits, backspace, a minus sign and one decimal separator.
                e.Handled = !dig && !backing && e.KeyChar != '-' && !(pointer && !ESBox.Text.Contains(separ));
            }
        }
    }
}
