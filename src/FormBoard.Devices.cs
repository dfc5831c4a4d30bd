/*
 * Handles the device table and the port map of the board form: context menus on device cells,
 * drag-and-drop renumbering of bus devices, reading a project back out of a device, and writing
 * compiled flash to one or all devices. Each Show…Menu method builds a ContextMenuStrip under the
 * clicked cell and stores the row in a field (devNumber_fromMenu or dselitem) that the item
 * handlers read later, so a menu must be shown before its handlers can run. Row dragging shares
 * dragRowSource, dragRowDest and scanCellPressedIndex across MouseMove, GiveFeedback and DragDrop.
 * Port dragging shares dragPortsBegin, dragPortsOver and releasingCell in the same way.
 * Programming goes through TryProgramDevice, which pads the flash image to 1024-byte blocks and
 * ends with a status check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using libR5;
using System.Drawing.Imaging;
using USBconsole;
using System.IO;

namespace base5
{
    partial class FormBoard : eForm
    {
        // Show 'Project scan' menu
        void ShowScanDevicesMenu(DataGridViewCellMouseEventArgs e)
        {
            // Freeze, defrost, clear, migrate and save handlers run after this method returns and
            // read the device only from this field, so it must be set before any item can be
            // clicked.
            devNumber_fromMenu = e.RowIndex;
            ContextMenuStrip cm = new ContextMenuStrip() { ShowCheckMargin = false, ShowImageMargin = true };
            // A zero declared program length hides freeze, defrost and clear. Of the two toggle
            // items, only the one matching the current Defrosted flag is offered.
            if (PROJECT.Devices[devNumber_fromMenu].scanedData.declaration.FlashProgramLength != 0)
            {
                if (PROJECT.Devices[devNumber_fromMenu].scanedData.declaration.Defrosted)
                {
                    cm.Items.Add(TEXT("freeze the device"), imageList_frost.Images[0], freeze_ItemClicked);
                }
                else
                {
                    cm.Items.Add(TEXT("defrost the device"), imageList_frost.Images[1], defrost_ItemClicked);
                }

                cm.Items.Add(TEXT("clear the device"), imageList_frost.Images[2], clearDevice_ItemClicked);
            }

            // The migrate submenu lists every device number from 0 to devicesQty-1. Each item's
            // Tag holds the number as a boxed int, which renumerateDnumber_DropDownItemClicked
            // unboxes.
            ToolStripMenuItem toolStripMenuRenumberItem = (ToolStripMenuItem)cm.Items.Add(TEXT("migrate"), imageList_frost.Images[3]);
            toolStripMenuRenumberItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(renumerateDnumber_DropDownItemClicked);
            // add items to toolStripMenuRenumberItem
            toolStripMenuRenumberItem.DropDown.AutoSize = false;
            toolStripMenuRenumberItem.DropDown.Width = 50;
            toolStripMenuRenumberItem.DropDown.Height = 180;
            for (int i = 0; i < Common.devicesQty; i++)
            {
                ToolStripItem item = toolStripMenuRenumberItem.DropDownItems.Add("" + i);
                item.BackColor = Farbs.deviceItemSelector;
                item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                item.Height = toolStripMenuRenumberItem.DropDown.Height / 8;
                item.Tag = i;
            }

            // Profile items appear only when a saving profile name is set. A name missing from the
            // hardware folder offers "save new". An existing file offers "overwrite" only when its
            // descriptor text differs from the device's scanned profile text.
            if (savingProfile_name != "")
            {
                string profName = " \"" + savingProfile_name + "\"";
                List<string> availableProfiles = OP.getFileslist(Work.FolderHardware);

                if (!availableProfiles.Contains(savingProfile_name))
                    cm.Items.Add(TEXT("save new profile") + profName, null, saveProfile_ItemClicked);
                else
                {
                    var profileInFile = new PROFILE(savingProfile_name);
                    string profileAsTextInFile = profileInFile.MakeTextForHardwareDescriptor();
                    string profileAsTextInDev = PROJECT.Devices[devNumber_fromMenu].scanedData.profile.MakeTextForHardwareDescriptor();

                    // The length test is only a shortcut, and the string inequality alone decides.
                    // Identical texts add no item, so an unchanged profile cannot be rewritten
                    // from this menu.
                    if (profileAsTextInFile.Length != profileAsTextInDev.Length || profileAsTextInFile != profileAsTextInDev)
                        cm.Items.Add(TEXT("overwrite existing profile") + profName, null, saveProfile_ItemClicked);
                }
            }
            // The cell rectangle is taken in devtable coordinates and offset by its height, so the
            // menu opens just below the clicked cell.
            Rectangle r = devtable.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            cm.Show(devtable, r.X, r.Y + r.Height);
        }

        // Renumber device
        private void renumerateDnumber_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The Tag was set to the device number as an int when the migrate submenu was built.
            int newIndex = (int)e.ClickedItem.Tag;

            // The new number is ORed into the command code, so both travel in one control byte.
            // The command is sent to the device's current number, taken from devNumber_fromMenu,
            // and only an ANSWER gives audible feedback.
            byte b2 = (byte)((int)CONNECTION.BusControlCommand.SET_DEVnumber | newIndex);
            byte status;
            var ans = COM.WriteControl_waitStatus(b2, devNumber_fromMenu, out status);
            if (ans == CONNECTION.Confirmation.ANSWER) Sound.Ok();
        }
        // Save profile
        private void saveProfile_ItemClicked(object sender, EventArgs e)
        {
            // The text comes from the profile scanned from the device, not from the project's
            // profile. Any existing file of that name is replaced by File.WriteAllText.
            string text = PROJECT.Devices[devNumber_fromMenu].scanedData.profile.MakeTextForHardwareDescriptor();
            File.WriteAllText(Work.FolderHardware + savingProfile_name + ".txt", text, Encoding.Default);
            Sound.Ok();
            mWindow.ShowOK(TEXT("profile") + " \"" + savingProfile_name + "\" " + TEXT("has been saved"));
        }

        // Show 'Profile selection' menu
        void ShowProfileSelectionMenu(DataGridViewCellMouseEventArgs e)
        {
            // Item Tags encode the action. A profile name item carries the row index, and the
            // clear item carries devicesQty plus the row. With devicesQty 16 and row 3, the clear
            // Tag is 19, which SelectProfile_ItemClicked maps back to device 3.
            ContextMenuStrip cm = new ContextMenuStrip { ShowCheckMargin = false, ShowImageMargin = false };
            cm.ItemClicked += new ToolStripItemClickedEventHandler(SelectProfile_ItemClicked);
            string currentPname = PROJECT.Devices[e.RowIndex].ProfileName;
            List<string> profilenames = OP.getFileslist(Work.FolderHardware, PROJECT.fileExtention_profile);

            for (int i = 0; i < profilenames.Count; i++)
            {
                var item = cm.Items.Add(profilenames[i]);
                item.BackColor = Farbs.menuBackcolor;
                item.Tag = e.RowIndex;
                // The profile already assigned to this device is marked in maroon.
                if (profilenames[i] == currentPname) item.ForeColor = Color.Maroon;
            }
            var clearItem = cm.Items.Add(TEXT("clear the profile"));
            clearItem.ForeColor = Color.Red;
            clearItem.Tag = Common.devicesQty + e.RowIndex;

            // The embedded-screen submenu appears only when the device has a profile whose
            // embedded screen type is not none. dselitem remembers the row for the screen
            // handlers, which receive no row of their own.
            if (PROJECT.Devices[e.RowIndex].ProfileName != "" && PROJECT.Devices[e.RowIndex].Profile.EmbeddedScreen != ScreenType.none)
            {
                dselitem = e.RowIndex;
                ToolStripMenuItem screenItem = (ToolStripMenuItem)cm.Items.Add(TEXT("embedded screen"));
                List<string> screens = Project.GetScreensNamesList();

                // Only project screens whose type equals the profile's embedded screen type are
                // listed. Each Tag holds the screen name that selectScreen_ItemClicked stores.
                foreach (var screenName in screens)
                {
                    if (Project.GetScreenByName(screenName).type == PROJECT.Devices[dselitem].Profile.EmbeddedScreen)
                    {
                        var screenItem1 = screenItem.DropDownItems.Add(screenName, null, selectScreen_ItemClicked);
                        screenItem1.BackColor = Farbs.menuBackcolor;
                        if (PROJECT.Devices[dselitem].screenName == screenName) screenItem1.ForeColor = Color.Maroon;
                        screenItem1.Tag = screenName;
                    }
                }

                // This item blanks the device's screen name instead of choosing a screen.
                var noScreenItem = screenItem.DropDownItems.Add(TEXT("do not used"), null, notusedScreen_ItemClicked);
                noScreenItem.ForeColor = Color.Red;
            }

            Rectangle r = devtable.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            cm.Show(devtable, r.X, r.Y + r.Height);
        }
        void SelectProfile_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The top-level "embedded screen" item also raises ItemClicked on the strip and has no
            // Tag, so a null Tag is ignored.
            if (e.ClickedItem.Tag == null) return;
            int devComNumber = (int)e.ClickedItem.Tag;
            // This is the clear-profile case, encoded by ShowProfileSelectionMenu.
            if (devComNumber >= Common.devicesQty)
            {
                // Undoes the devicesQty offset added for the clear item to recover the row.
                int dnumber = devComNumber - Common.devicesQty;
                PROJECT.Devices[dnumber].ProfileName = "";
                RequestSave = true;
                // The ports panel is rebuilt only while it is shown, because it lays out the ports
                // of the assigned profile.
                if (ShowPortsPanel) CreatePortsPanel();
                windowElements.Refresh();
                devtable.InvalidateRow(dnumber);
            }
            else
            {
                DEVICE device = PROJECT.Devices[devComNumber];
                // Picking the profile already assigned changes nothing and does not mark the
                // project for saving.
                if (device.ProfileName == e.ClickedItem.Text) return;
                RequestSave = true;

                device.ProfileName = e.ClickedItem.Text;
                // Every port element of this device loses its mark before the first reassignment.
                // The second loop therefore places each element while none of them still holds a
                // port from the old profile.
                List<string> portElements = new List<string>();
                foreach (var name in PROJECT.Elements.Keys)
                {
                    ELEMENT ee = PROJECT.Elements[name];
                    if (ee.IsPort && ee.Device == devComNumber)
                    {
                        ee.portmark = "";
                        portElements.Add(name);
                    }
                }

                foreach (var element in portElements)
                    AssignElementToFreePort_oneDevice(element, devComNumber);

                if (ShowPortsPanel)
                {
                    CreatePortsPanel();
                    portsWindow.ClearSelection();
                }
                windowElements.Refresh();

                // Code is regenerated because port assignments changed with the profile.
                Project.MakeCode();
                devtable.InvalidateRow(devComNumber);
            }
        }

        /// <summary>
        /// Row whose embedded-screen submenu was last built. It stays -1 until
        /// ShowProfileSelectionMenu opens such a submenu.
        /// </summary>
        int dselitem = -1;
        void selectScreen_ItemClicked(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            string selected = (string)item.Tag;
            PROJECT.Devices[dselitem].screenName = selected;
            RequestSave = true;
        }
        void notusedScreen_ItemClicked(object sender, EventArgs e)
        {
            PROJECT.Devices[dselitem].screenName = "";
            RequestSave = true;
        }

        // Show 'Time synchronization' menu
        void ShowTimeSyncMenu(DataGridViewCellMouseEventArgs e)
        {
            ContextMenuStrip cm = new ContextMenuStrip { ShowCheckMargin = false, ShowImageMargin = false };
            cm.ItemClicked += new ToolStripItemClickedEventHandler(TimeSynchro_ItemClicked);
            // The first item is a disabled gold line with blank text, held in a field so it can be
            // reached outside this method.
            currentTimeItem = cm.Items.Add("       ");
            currentTimeItem.BackColor = Color.Gold;
            currentTimeItem.Enabled = false;
            var oneClockItem = cm.Items.Add((TEXT("set clock for device")) + " \"" + e.RowIndex + "\"");
            // A device row in the Tag targets one device, and -1 targets every device.
            // TimeSynchro_ItemClicked tests for both.
            oneClockItem.Tag = e.RowIndex;
            var systemClockItem = cm.Items.Add(TEXT("set time for all"));
            systemClockItem.Tag = -1;

            Rectangle r = devtable.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            cm.Show(devtable, r.X, r.Y + r.Height);
        }
        void TimeSynchro_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int devComNumber = (int)e.ClickedItem.Tag;
            // One clock snapshot is taken before the loop, so every device receives the same 7
            // bytes even though the writes are sent one after another.
            byte[] x = RTCC.getCurrentTime_7bytes();

            for (int i = 0; i < PROJECT.Devices.Length; i++)
            {
                if (devComNumber == -1 || i == devComNumber)
                {
                    // Each answering device gives its own pop sound. A device that does not answer
                    // stays silent and does not stop the loop.
                    var conf = COM.WriteClock(x, i);
                    if (conf == CONNECTION.Confirmation.ANSWER) Sound.Pop();
                }
            }
        }



        // DEVTABLE
        private void deviceTypeSelect_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
        private void devtable_DragDrop(object sender, DragEventArgs e)
        {
            // dragRowDest comes from devtable_GiveFeedback and dragRowSource from
            // devtable_MouseMove. An empty source or a -1 destination turns the drop into a no-op
            // apart from the reset below.
            int destnum = dragRowDest;
            if (dragRowSource != "" && destnum != -1)
            {
                int srcnum = Convert.ToInt32(dragRowSource);
                // When the destination row already holds a device whose scanned profile was
                // created successfully, renumbering is refused. The error sound is skipped when a
                // row is dropped onto itself.
                if (PROJECT.Devices[destnum].scanedData.profile.SuccessfullyCreatedFromCode)
                {
                    if (destnum != srcnum) Sound.Error2();
                }
                else
                {
                    // Same command as the migrate menu: the source device is told to take the
                    // destination number. On ANSWER, the destination row is selected to show where
                    // it went.
                    byte b2 = (byte)((int)CONNECTION.BusControlCommand.SET_DEVnumber | destnum);
                    byte status;
                    var ans = COM.WriteControl_waitStatus(b2, srcnum, out status);
                    if (ans == CONNECTION.Confirmation.ANSWER)
                    {
                        devtable.Rows[destnum].Selected = true;
                        Sound.Ok();
                    }
                    else Sound.Error2();
                }
            }
            // The reset runs after every drop, successful or not, so the next press starts with no
            // drag state and no cursor clip.
            Cursor.Current = Cursors.Default;
            Cursor.Clip = Rectangle.Empty;
            dragRowSource = "";
            scanCellPressedIndex = -1;
        }
        private void devtable_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            ChangeColumnHeaderForeColor(sender, e, true);
            // Header tips describe what a header click would do, so the text follows the current
            // flag. With HideUnusedDevices true, the device header reads "show all devices".
            ShowColumnHeaderTip_devtable(e, "pdevice", HideUnusedDevices, "show all devices", "hide unused devices");
            ShowColumnHeaderTip_devtable(e, "pflash", showPercentage_flash, "show episodes count", "show used percentage");
            ShowColumnHeaderTip_devtable(e, "pram", showPercentage_ram, "show elements count", "show used percentage");
            ShowColumnHeaderTip_devtable(e, "pload", showPercentage_load, "show cycle calculation time", "show cycle calculation percentage");

            if (e.RowIndex != -1)
            {
                var cell = devtable[e.ColumnIndex, e.RowIndex];
                DEVICE dev = PROJECT.Devices[e.RowIndex];

                if (e.ColumnIndex == devtable.Columns["scan"].Index)
                {
                    PROFILE profile = PROJECT.Devices[e.RowIndex].scanedData.profile;
                    if (profile.SuccessfullyCreatedFromCode)
                    {
                        // creationDays counts days from the start of 2000, and the result is shown
                        // in the current culture's short date format.
                        DateTime dt = new DateTime(2000, 1, 1);
                        dt = dt.AddDays(profile.creationDays);
                        string creationDate = dt.ToShortDateString();
                        SetTipForCell(cell, TEXT("firmware") + " : " + profile.VersionText + "  [" + creationDate + "]");
                    }
                    else
                    {
                        SetTipForCell(cell, "");
                    }
                }

                if (e.ColumnIndex == devtable.Columns["pnumber"].Index)
                {
                }

                if (e.ColumnIndex == devtable.Columns["pram"].Index)
                {
                    // Each RAM entry is counted as four bytes, so 25 entries show "100 bytes".
                    // Without a profile the tip is blank.
                    int ram_size = dev.RAM.Count;
                    if (dev.ProfileName != "") SetTipForCell(cell, 4 * ram_size + " bytes");
                    else SetTipForCell(cell, "");
                }
                else if (e.ColumnIndex == devtable.Columns["pflash"].Index)
                {
                    // Unlike RAM, flash entries are single bytes and are shown unscaled.
                    if (dev.ProfileName != "") SetTipForCell(cell, dev.flash.Count + " bytes");
                    else SetTipForCell(cell, "");
                }

                else if (e.ColumnIndex == devtable.Columns["alive"].Index)
                {
                    SetTipForCell(cell, Syntax.RightButtonText + TEXT("start/stop the device work"));
                }

                else if (e.ColumnIndex == devtable.Columns["connect"].Index)
                {
                    SetTipForCell(cell, Syntax.RightButtonText + TEXT("sumulate device connection"));
                }
            }
        }
        private void devtable_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            ChangeColumnHeaderForeColor(sender, e, false);
            ClearCelltip();
        }

        private void ShowColumnHeaderTip_devtable(DataGridViewCellEventArgs e, string column, bool condition, string yes, string no)
        {
            // Only header cells, which have row -1, get these tips. Data cells are handled by the
            // caller.
            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == devtable.Columns[column].Index)
                {
                    if (condition) SetTipForColumnHeader(devtable, column, TEXT(yes));
                    else SetTipForColumnHeader(devtable, column, TEXT(no));
                }
            }
        }
        private void devtable_MouseMove(object sender, MouseEventArgs e)
        {
            // HitTest uses the control-relative coordinates carried by the mouse event.
            DataGridView.HitTestInfo info = devtable.HitTest(e.X, e.Y);
            if (scanCellPressedIndex != -1 && info.RowIndex != -1)
            {
                // A drag starts only while a scan cell is pressed and the pointer is over a row.
                // It begins only over the scan column, and not while one runs: Mono's drag loop
                // still delivers MouseMove, which would nest drags that never return.
                dragRowSource = "" + scanCellPressedIndex;
                if (info.ColumnIndex == devtable.Columns["scan"].Index && !devtableDragging)
                {
                    devtableDragging = true;
                    // DoDragDrop blocks until the drag ends, so devtableDragging stays true for
                    // the whole drag and is cleared only after the drop has been handled.
                    devtable.DoDragDrop(dragRowSource, DragDropEffects.Copy);
                    devtableDragging = false;
                }
            }
            else dragRowSource = "";
        }
        private void devTable_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                // Only text data, the format the row drag sends, is accepted. Anything else shows
                // the no-drop effect.
                e.Effect = DragDropEffects.Copy;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        // Read tasks for the selected device
        private ProjectFull ReadFlash(int dev)
        {
            // The declared program length from the last scan sets how much is read back as project
            // text and name.
            uint len = PROJECT.Devices[dev].scanedData.declaration.FlashProgramLength;
            return COM.ReadText(dev, len);
        }
        private void button_readDevice_MouseDown(object sender, MouseEventArgs e)
        {
            // Cleared on every press, so it stays empty unless a project is actually read in
            // below.
            projectBeforeReadingDevice = "";
            if (e.Button == MouseButtons.Left)
            {
                // Reading needs exactly one selected row. Returning here leaves the button image
                // untouched, because it has not yet been switched.
                if (devtable.SelectedRows.Count != 1) return;
                // The button shows its active image while the read runs and is restored at the end
                // of this branch.
                button_readLAN.Image = imageList_buttonGreen.Images[1];
                int selectedDevice = SelectedDeviceIndex;
                var decl = PROJECT.Devices[selectedDevice].scanedData.declaration;
                if (decl.ReadProtection == true)
                {
                    mWindow.ShowError(NumberOfDeviceText(selectedDevice) + " " + TEXT("is protected from read"));
                }
                else
                {
                    byte[] data = ReadCode(selectedDevice);
                    // ReadCode returns an empty array when the declared length is zero, which is
                    // reported as an unprogrammed device.
                    if (data.Length == 0)
                    {
                        mWindow.ShowError(NumberOfDeviceText(selectedDevice) + " " + TEXT("is not programed"));
                    }
                    else
                    {
                        bool extractedC = false;
                        // The project text is the byte block marked 'C'. Nothing happens when that
                        // block is missing.
                        byte[] c = OP.GetBytePileByLetter('C', data, ref extractedC);
                        if (extractedC)
                        {
                            string proj_text = Encoding.Default.GetString(c, 0, c.Length);
                            DateTime timeFromFlash = DateTime.MinValue;
                            string projectName = null;
                            // The current project is replaced only when name and date can also be
                            // extracted. The old name is kept in projectBeforeReadingDevice first.
                            bool extracted = OP.ExtractProjectNameAndDate(data, ref projectName, ref timeFromFlash);
                            if (extracted)
                            {
                                projectBeforeReadingDevice = Project.Name;
                                CreateProjectFromText_FillTables(proj_text, 0);
                                var names = OP.getProjectsNamesList().ToArray();
                                // The name stored in the device is checked against the names of
                                // saved projects before it becomes the project name.
                                string name = OP.newNameSelect(names, projectName);
                                Project.Name = name;
                                RequestSave = true;
                                Sound.Ok();
                            }
                        }
                    }
                }
                button_readLAN.Image = imageList_buttonGreen.Images[0];
            }
            else if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip cm = new ContextMenuStrip() { ShowImageMargin = false, ShowCheckMargin = false };
                cm.Items.Add(TEXT("find a similar project in devices"), null, progOneDevicefindSameProject_ItemClicked);
                cm.Show(Control.MousePosition);
            }
        }
        public byte[] ReadCode(int dev)
        {
            uint len = PROJECT.Devices[dev].scanedData.declaration.FlashProgramLength;
            // No read is sent when the declared length is zero, and callers get an empty array.
            if (len != 0) return COM.ReadCode(dev, len);
            else return new byte[] { };
        }
        private void progOneDevicefindSameProject_ItemClicked(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string text = Project.Text;
            string name = Project.Name;
            List<int> list = new List<int>();
            // Every device is read in turn, which is why the wait cursor is shown. A device counts
            // only when both its flash text and its name equal the current project's.
            for (int dev = 0; dev < PROJECT.Devices.Length; dev++)
            {
                var t = ReadFlash(dev);
                if (t.text == text && t.name == name)
                    list.Add(dev);
            }
            Cursor.Current = Cursors.Default;
            string details = "";
            if (list.Count > 0)
            {
                details = " (";
                foreach (var item in list) details += "#" + item + ",";
                // The trailing comma is trimmed, so matches on devices 0 and 3 give " (#0,#3)"
                // after a count of 2.
                details = details.TrimEnd(',') + ")";
            }
            mWindow.ShowOK(TEXT("the same project found") + ": " + list.Count + details);
        }
        private void StopMasterForAllDevices()
        {
            for (int i = 0; i < PROJECT.Devices.Length; i++)
            {
                byte b;
                // The stop command goes to every device index, and replies and status are ignored.
                COM.WriteControl(CONNECTION.BusControlCommand.STOP_MASTER, i, out b);
            }
        }

        private void WriteFlash(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) // left button
            {
                int dnumber = SelectedDeviceIndex;
                DEVICE device = PROJECT.Devices[dnumber];
                // The whole project is compiled first. On failure only the compile error is shown
                // and nothing is sent to the device.
                if (Project.MakeCode() == false)
                {
                    mWindow.ShowError(TEXT("compilation error") + "\n" + Project.CompileError);
                }
                else
                {
                    // The device is started only after programming succeeded and its IsProgrammed
                    // flag is set. A failed device is reported as giving no reply.
                    device.IsProgrammed = TryProgramDevice(dnumber);
                    if (device.IsProgrammed)
                    {
                        byte b1;
                        COM.WriteControl(CONNECTION.BusControlCommand.START_MASTER, dnumber, out b1);
                        Sound.Ok();
                    }
                    else
                        mWindow.ShowError(NumberOfDeviceText(dnumber) + " " + TEXT("gives no reply"));
                }
            }
            else if (e.Button == MouseButtons.Right && devtable.SelectedRows.Count == 1) // right button
            {
                // The right-button menu needs exactly one selected row whose device has a profile.
                if (CurrentDevice.ProfileName == "") return;
                ContextMenuStrip cm = new ContextMenuStrip() { ShowImageMargin = false, ShowCheckMargin = false };
                cm.Items.Add(TEXT("protection from read"), null, readProtection_ItemClicked);
                bool all_matched = true;
                // "program all devices" is offered only when every device's assigned profile name
                // equals the name extracted from its scanned profile. A device assigned "A" but
                // scanned as "B", or unassigned while hardware reports a name, hides the item.
                foreach (var dev in PROJECT.Devices)
                {
                    if (dev.ProfileName != dev.scanedData.profile.extractedName)
                    {
                        all_matched = false;
                        break;
                    }
                }

                if (all_matched)
                {
                    ToolStripItem cm_ProgAll = cm.Items.Add(TEXT("program all devices"), null, progAllDevice_ItemClicked);
                    cm_ProgAll.ForeColor = Color.Red;
                }
                cm.Show(Control.MousePosition);
            }
        }
        private void readProtection_ItemClicked(object sender, EventArgs e)
        {
            // The flag lives in the project config, so toggling it marks the project for saving.
            // The write button image then switches between its normal and protected variants
            // through button_writeActiveImage.
            readProtection = !readProtection;
            button_writeActiveImage = false;
            RequestSave = true;
        }

        private void progAllDevice_ItemClicked(object sender, EventArgs e)
        {
            WriteAllDevices();
        }
        void WriteAllDevices()
        {
            // The order matters: clear all programmed flags, compile, stop every device, program
            // each device that compiled, then start every device, including the ones that failed.
            button_writeActiveImage = true;
            Sound.Switch2();
            for (int i = 0; i < PROJECT.Devices.Length; i++)
            {
                PROJECT.Devices[i].IsProgrammed = false;
            }

            Cursor.Current = Cursors.WaitCursor;
            // The compile result starts the overall success flag, so any compile error ends in the
            // fail sound even when other devices were programmed.
            bool allCompiledWithoutError = Project.MakeCode();

            // write for all devices
            StopMasterForAllDevices();
            bool anyProgrammed = false;
            for (int dnumber = 0; dnumber < PROJECT.Devices.Length; dnumber++)
            {
                DEVICE device = PROJECT.Devices[dnumber];
                // Devices with a compile error are skipped. They keep IsProgrammed false from the
                // reset above.
                if (device.Scenario.compileError == "")
                {
                    device.IsProgrammed = TryProgramDevice(dnumber);
                    // Success needs at least one device programmed and none whose program was
                    // not written; a device with no program has nothing to write.
                    if (device.IsProgrammed) anyProgrammed = true;
                    else if (device.flash.Count > 0) allCompiledWithoutError = false;
                }
            }

            // start all devices
            for (int i = 0; i < PROJECT.Devices.Length; i++)
            {
                byte b;
                COM.WriteControl(CONNECTION.BusControlCommand.START_MASTER, i, out b);
            }
            button_writeActiveImage = false;
            // Ok sounds only when nothing failed and at least one device was written. With an
            // empty project, where no device has flash, the result is Fail.
            if (allCompiledWithoutError && anyProgrammed) Sound.Ok(); else Sound.Fail();
            Cursor.Current = Cursors.Default;
        }

        bool readProtection
        {
            get
            {
                return Project.config.ReadProtection;
            }
            set
            {
                Project.config.ReadProtection = value;
            }
        }
        /// <summary>
        /// Write-only image switch. True shows the busy image [1]. False shows [0], or [2] when
        /// read protection is on, so the resting image always reflects read protection.
        /// </summary>
        bool button_writeActiveImage
        {
            set
            {
                if (value) button_writeFlash.Image = imageList_buttonRed.Images[1];
                else
                {
                    if (!readProtection) button_writeFlash.Image = imageList_buttonRed.Images[0];
                    else button_writeFlash.Image = imageList_buttonRed.Images[2];
                }
            }
        }
        string devNumberWithQuotes
        {
            get
            {
                // Gives text only for a single selected row. Row 5 yields  "5" with a leading
                // space and quotes.
                if (devtable.SelectedRows.Count != 1) return "";
                int dnumber = SelectedDeviceIndex;
                return " \"" + dnumber + "\"";
            }
        }

        // Device programing
        bool TryProgramDevice(int dev)
        {
            button_writeActiveImage = true;
            // Works on a padded copy, so the marker written into byte 0 below does not change the
            // device's flash list.
            byte[] x = CreateByteArrayMultipleTo1024(PROJECT.Devices[dev].flash);
            // An empty flash list pads to an empty array and counts as not programmed, with no bus
            // traffic.
            if (x.Length == 0)
            {
                button_writeActiveImage = false;
                return false;
            }

            x[0] = 0;  // length marker
            // k is exact because the array length is a multiple of 1024. A 2048-byte image is sent
            // as blocks 0 and 1.
            int k = x.Length / 1024;
            byte[] y = new byte[1024];
            for (int i = 0; i < k; i++)
            {
                // One 1024-byte buffer is refilled for each block, and the block number is sent as
                // a byte.
                Array.Copy(x, i * 1024, y, 0, 1024);
                var conf = COM.WriteFlash1024(y, (byte)i, dev);
                // The first block without an answer stops the write. Later blocks are not sent and
                // the device is reported as not programmed.
                if (conf != CONNECTION.Confirmation.ANSWER)
                {
                    button_writeActiveImage = false;
                    return false;
                }
            }

            // confirmation
            byte status;
            // Programming counts as done only when this final command is answered and its status
            // byte reports a programmed device.
            var ans = COM.WriteControl(CONNECTION.BusControlCommand.SET_readProtection, dev, out status);
            button_writeActiveImage = false;
            return ans == CONNECTION.Confirmation.ANSWER & Declaration.DeviceIsProgramed(status);
        }
        byte[] CreateByteArrayMultipleTo1024(List<byte> C)
        {
            byte[] ret;
            int n = C.Count;
            if (n % 1024 != 0)
            {
                // Rounds up to the next multiple of 1024 by adding 1024 and clearing the low ten
                // bits. 1500 becomes 2524 & ~1023 = 2048, while 2048 skips this branch unchanged.
                // Padding bytes stay zero.
                int n1024 = (n + 1024) & (~0x3FF);
                ret = new byte[n1024];
            }
            else ret = new byte[C.Count];

            // Zero elements give a zero-length array, which TryProgramDevice treats as failure.
            for (int i = 0; i < C.Count; i++) ret[i] = C[i];
            return ret;
        }

        // optional operations
        private void freeze_ItemClicked(object sender, EventArgs e)
        {
            int dnumber = devNumber_fromMenu;
            byte status;
            var ans = COM.WriteControl(CONNECTION.BusControlCommand.FREEZE_THE_DEVICE, dnumber, out status);
            // A successful freeze is an answer whose status no longer reports a programmed device.
            if (ans == CONNECTION.Confirmation.ANSWER && !Declaration.DeviceIsProgramed(status)) Sound.Ok();
            else Sound.Fail();
        }
        private void defrost_ItemClicked(object sender, EventArgs e)
        {
            int dnumber = devNumber_fromMenu;
            byte status;
            // Sends the same command as the last step of TryProgramDevice. The answer code is not
            // checked, and success is judged only by the status byte reporting a programmed
            // device.
            COM.WriteControl(CONNECTION.BusControlCommand.SET_readProtection, dnumber, out status);
            if (Declaration.DeviceIsProgramed(status)) Sound.Ok();
            else Sound.Fail();
        }
        private void clearDevice_ItemClicked(object sender, EventArgs e)
        {
            int dnumber = devNumber_fromMenu;
            // Only block 0 is written: byte 0 is 0xFF, byte 7 holds the device's number, and the
            // rest stays zero.
            byte[] x = new byte[1024];
            x[0] = 0xFF;
            x[7] = (byte)dnumber;
            var ans = COM.WriteFlash1024(x, 0, dnumber);
            if (ans == CONNECTION.Confirmation.ANSWER) Sound.Ok();
            else Sound.Fail();
        }

        private void devtable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!devtable.IsCurrentCellInEditMode)
            {

            }
        }
        private void devtable_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // MousePosition is in screen coordinates and must be mapped to devtable client
            // coordinates before the hit test.
            Point pt = devtable.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            DataGridView.HitTestInfo info = devtable.HitTest(pt.X, pt.Y);

            dragRowDest = info.RowIndex;
            // Leaving the rows sets the destination to -1 and clears the source, so a drop outside
            // the rows does nothing.
            if (dragRowDest == -1)
            {
                dragRowSource = "";
            }
        }

        ELEMENT adjustedPortElement
        {
            get
            {
                // Null when no element of that name exists, for example when the name is empty or
                // the element was removed.
                if (!PROJECT.Elements.ContainsKey(adjustedPortElementName)) return null;
                else return PROJECT.Elements[adjustedPortElementName];
            }
        }

        void SetPortControlsVisibility()
        {
            // At most one adjustment button, the one matching the element's kind, stays visible.
            // No element or an unlisted kind hides them all.
            Control visibleButton = null;
            if (adjustedPortElement != null)
                switch (adjustedPortElement.Type)
                {
                    case KIND.IN_analog: visibleButton = button_sensor; break;
                    case KIND.Counter: visibleButton = button_counterEdge; break;
                    case KIND.Thermometer: visibleButton = button_DallasResolution; break;
                    case KIND.FreqMeter: visibleButton = button_period; break;
                    case KIND.IN_photoI: visibleButton = button_AC; break;
                    case KIND.OUT_PWM: visibleButton = button_PWMfreq; break;
                    case KIND.OUT_digit: visibleButton = button_activeLevel; break;
                }

            foreach (Control ctrl in buttonsPortAdj)
                ctrl.Visible = ctrl == visibleButton;
        }

        private void portsWindow_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Ctrl with the left button starts a port drag. A plain left click does nothing
                // here.
                if (ModifierKeys.HasFlag(Keys.Control))
                {
                    // An empty cell gives a null value, which becomes "" and ends the press.
                    dragPortsBegin = (string)portsWindow[e.ColumnIndex, e.RowIndex].Value ?? "";
                    if (dragPortsBegin == "") return;
                    string elementName = ElementOfPort_name(dragPortsBegin);
                    // An empty element name means the port is free, and a free port cannot be
                    // dragged.
                    if (elementName != "")
                    {
                        string nbc = PROJECT.GetElementNameText_briefORcomment(elementName);
                        // The drag cursor shows the element's name text, built from its brief or
                        // comment.
                        portsWindow.Cursor = picture.CreateTextCursor(nbc, Font, toolTip1);
                        portsWindow.DoDragDrop(dragPortsBegin, DragDropEffects.Copy);
                        // Restarts the status timer that portsWindow_DragDrop stopped.
                        timer_status.Start();
                        // The drag is over, also when it ended outside the map, where no drop clears it.
                        dragPortsBegin = "";
                    }
                    else dragPortsBegin = "";
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // The pressed cell is kept in a field because releasePort_ItemClicked runs after
                // this method has returned.
                releasingCell = portsWindow[e.ColumnIndex, e.RowIndex];
                if (releasingCell.Value == null) return;
                string elementName = ElementOfPort_name((string)releasingCell.Value);

                if (elementName != "")
                {
                    ContextMenuStrip cm = new ContextMenuStrip() { ShowCheckMargin = false, ShowImageMargin = false };
                    ToolStripItem releaseMenuItem = cm.Items.Add(TEXT("release the port") + " \"" + releasingCell.Value + "\"", null, releasePort_ItemClicked);
                    releaseMenuItem.ForeColor = Color.Red;
                    OP.ShowContextMenuUnderDGVcell(cm, portsWindow, e.ColumnIndex, e.RowIndex);
                }
            }
        }
        private void releasePort_ItemClicked(object sender, EventArgs e)
        {
            string portmark = (string)releasingCell.Value;
            // The element is found through the current profile's template for the stored cell's
            // port mark.
            string elementName = currentProfile.PortTemplates[portmark].element;
            PROJECT.Elements[elementName].portmark = "";
            Project.SetElementsReferencesInProfilePortTemplates();
            portsWindow.ClearSelection();
            // The released cell is reselected after the selection is cleared, so the freed port
            // stays highlighted.
            releasingCell.Selected = true;
            windowElements.Refresh();
            StoreCurrentEvent(MessageType.PORT_IS_RELEASED, elementName);
        }
        private void portsWindow_DragDrop(object sender, DragEventArgs e)
        {
            // The status tick rests until DoDragDrop returns: Mono's DoDragDrop ends with
            // Application.DoEvents, which lasts while a tick, due every 20 ms, keeps the queue busy.
            timer_status.Stop();
            portsWindow.Cursor = Cursors.Default;
            ELEMENT el1 = dragPortsBegin == "" ? null : ElementOfPort(dragPortsBegin);
            // A change needs a drag in progress, a hovered port, a different target, and a target
            // template that accepts the dragged kind. Otherwise only the state reset below runs.
            if (dragPortsBegin != "" && dragPortsOver != "" && dragPortsBegin != dragPortsOver
                && CurrentDevice.Profile.PortTemplates[dragPortsOver].CanBe.Contains(el1.Type))
            {
                if (ElementOfPort_name(dragPortsOver) != "")
                {
                    ELEMENT el2 = ElementOfPort(dragPortsOver);
                    // With the same kind the two elements simply swap port marks.
                    if (el1.Type == el2.Type)
                    {
                        el2.portmark = dragPortsBegin;
                        el1.portmark = dragPortsOver;
                    }
                    else
                    {
                        KIND kind = el2.Type;
                        // With different kinds, the target element moves to the source port and
                        // takes the dragged kind; the dragged element takes the target port and
                        // the target's old kind. So each port keeps its kind.
                        if (currentProfile.PortTemplates[dragPortsOver].CanBe.Contains(el1.Type))
                        {
                            // Example: a Counter on P1 dragged onto an IN_analog on P2. The analog
                            // element moves to P1 as a Counter, and the Counter takes P2 as
                            // IN_analog.
                            el2.portmark = dragPortsBegin;
                            el2.Type = el1.Type;
                            el1.portmark = dragPortsOver;
                            el1.Type = kind;
                        }
                        else
                        {
                            // Here the target element takes the source port and the dragged kind,
                            // while the dragged element is left without a port.
                            el2.portmark = dragPortsBegin;
                            el2.Type = el1.Type;
                            el1.portmark = "";
                        }
                    }
                }
                else if (currentProfile.PortTemplates[dragPortsOver].CanBe.Contains(el1.Type))
                {
                    // A free target that accepts the kind just receives the dragged element.
                    el1.portmark = dragPortsOver;
                }
                // Called after the marks change, as releasePort_ItemClicked also does, before the
                // grid selection is cleared.
                Project.SetElementsReferencesInProfilePortTemplates();
                portsWindow.ClearSelection();
                StoreCurrentEvent(MessageType.PORT_IS_RELEASED, new List<string> { dragPortsBegin, dragPortsOver });
                Sound.Ok();
            }
            // Runs for every drop, so a refused or invalid drop still ends the drag state.
            dragPortsBegin = dragPortsOver = "";
        }
        /// <summary>
        /// Returns the element name held by the current profile's template for the mark. Callers
        /// treat an empty result as a free port.
        /// </summary>
        string ElementOfPort_name(string portmark) => currentProfile.PortTemplates[portmark].element;
    }
}
