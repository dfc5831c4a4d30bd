/*
 * Edits tablet layouts: named schemas, each holding groups of pages, where every page has a
 * comment, a colour and an ordered list of element names. The selection works as a cascade.
 * Setting selectedTabletName reloads the password boxes and selects group 0. Selecting a group
 * picks its first used page. Selecting a page loads its comment and refills tablet_Ewindow from
 * its element list. Edits to that grid go back to CurrentTabletPage through
 * CommitChangesInTabletWindow, and every change calls RequestSaveTablet. While the demo console is
 * open, group and page changes are copied to it.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using libR5;
using USBconsole;

namespace base5
{
    public partial class FormBoard : eForm
    {

        /// <summary>
        /// Password box i shows the password of group i + 1, as GetTabletGroupFromPasswordEditbox
        /// maps it, so group 0 has no password box here.
        /// </summary>
        void ExtractTabletSchema()
        {
            foreach (EditBox b in eboxesPassw)    //запись кодов этой раскладки
            {
                USBgroup group = GetTabletGroupFromPasswordEditbox(b);
                b.Text = PasswordToText(group.password);
            }
            editBox_servicePassword.Text = currentTablet.servicePassword.ToString();

            // Selecting group 0 runs the group setter, which selects a page and refills the
            // element list, so this call finishes loading the schema.
            selectedTabletGroup = 0;
        }



        /// <summary>
        /// Looked up by name on every access; a rename sets _selectedTabletName with Name. A name missing from
        /// Project gives an empty schema.
        /// </summary>
        TabletSchema currentTablet
        {
            get { return Project.GetTabletSchemaByName(selectedTabletName); }
        }
        USBgroup CurrentTabletGroup
        {
            // The index is kept within 0 to maximumGroups - 1 by the selectedTabletGroup setter.
            get { return currentTablet.groups[selectedTabletGroup]; }
        }
        USBpage CurrentTabletPage
        {
            get { return CurrentTabletGroup.pages[selectedTabletPage]; }
        }


        /// <summary>
        /// The getter reflects panel_tablet.Visible, but the setter does not change it. Setting
        /// true selects the project's first tablet, or "" when there is none. Setting false closes
        /// an open demo console.
        /// </summary>
        bool tabletAdjust
        {
            get { return panel_tablet.Visible; }
            set
            {
                if (value)
                {
                    if (Project.tablets.Count > 0) selectedTabletName = Project.tablets[0].Name;
                    else selectedTabletName = "";
                }
                else
                {
                    if (DemoTabletOpened)demoConsole.Close();
                }
            }
        }


        string selectedTabletName // не null никогда
        {
            get { return _selectedTabletName; }
            set
            {
                // The setter refreshes the name box and re-extracts the schema. Code that only
                // renames the current tablet writes the backing field directly so the selected
                // group is not reset.
                _selectedTabletName = value;
                EditBox_tabletName.Text = value;
                ExtractTabletSchema();
            }
        }

        int selectedTabletGroup
        {
            get { return _selectedTabletGroup; }
            set
            {
                // Out-of-range values are clamped; for example, -3 becomes group 0.
                if (value < 0) value = 0;
                else if (value > TabletSchema.maximumGroups - 1) value = TabletSchema.maximumGroups - 1;
                // The field is stored before the radio button is checked. The radio handler then
                // sees its group already selected and returns without setting the group again.
                _selectedTabletGroup = value;
                foreach (RadioButton R in panel_passwordGroups.Controls.OfType<RadioButton>()) if ((int)R.Tag == value) R.Checked = true;

                // The comment handler is detached while the box is cleared. Otherwise the empty
                // text would be written into the page of the new group that still has the old page
                // index.
                textBox_pageComment.TextChanged -= textBox_pageComment_TextChanged;
                textBox_pageComment.Text = "";
                textBox_pageComment.TextChanged += textBox_pageComment_TextChanged;

                // Picks the first page whose used flag is set, or page 0 when none is. For
                // example, with used flags false, false, true it selects page 2.
                int nn = 0;
                for (int g = 0; g < CurrentTabletGroup.pages.Length; g++) if (CurrentTabletGroup.pages[g].used)
                    { nn = g; break; }
                selectedTabletPage = nn;
                panel_tabletPages.Refresh();
            }
        }
        int selectedTabletPage
        {
            get { return _selectedTabletPage; }
            set
            {
                if (value < 0) value = 0;
                else if (value > TabletSchema.maximumPages - 1) value = TabletSchema.maximumPages - 1;
                _selectedTabletPage = value;

                // The page comment is loaded with the handler detached, so loading it neither
                // writes it back nor requests a save.
                textBox_pageComment.TextChanged -= textBox_pageComment_TextChanged;
                textBox_pageComment.Text = CurrentTabletPage.comment;
                textBox_pageComment.TextChanged += textBox_pageComment_TextChanged;

                FillTabletElementsTable();
                // The open demo console follows the page selection.
                if (DemoTabletOpened) demoConsole.selectedTabletPage = value;
                panel_tabletPages.Refresh();
            }
        }

        private void EditBox_tabletName_KeyPress(object sender, KeyPressEventArgs e)
        {
            EditBox T = (EditBox)sender;

            // Escape abandons the edit and restores the name from before editing.
            if (e.KeyChar == (char)Keys.Escape)
            {
                T.StopEditing();
                T.Text =  T.textBeforeEditing;
            }
            if (e.KeyChar == '\r')
            {
                // An empty name is refused with the fail sound when a name existed before. When
                // the box was empty before as well, editing just stops.
                if (T.Text == "")
                {
                    if (T.textBeforeEditing != "") Sound.Fail();
                    else T.StopEditing();
                    return;
                }

                // No current schema and no earlier text means a new tablet is created under the
                // typed name.
                if (currentTablet.Name == "" && T.textBeforeEditing == "")// новый раскладка
                    {
                        CreateNewTablet_addToProject(T.Text);
                    }
                else
                {
                    // Renaming to another tablet's existing name fails. Keeping the same name
                    // passes.
                    if (T.Text != T.textBeforeEditing && GetTabletsNamesList().Contains(T.Text)) { Sound.Fail(); return; }
                    currentTablet.Name = T.Text;
                    // The backing field is set directly: the currentTablet lookup needs the new
                    // name, but going through the setter would reload the schema and reset the
                    // group.
                    _selectedTabletName = T.Text;
                    RequestSaveTablet();
                }
                T.StopEditing();
            }
        }

        private void radioButton_group_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton T = (RadioButton)sender;
            int newGrNo = (int)T.Tag;
            // CheckedChanged fires for both the unchecked and the checked button. This return
            // drops the unchecked one and the event for the group already selected.
            if (!T.Checked || newGrNo == selectedTabletGroup) return;

            selectedTabletGroup = newGrNo;

            if(DemoTabletOpened)
            {
                 // The console gets the group and the page that the group setter has just chosen.
                 demoConsole.selectedTabletGroup = selectedTabletGroup;
                demoConsole.selectedTabletPage = selectedTabletPage;
            }
        }

        private void radioButton_group_MouseDown(object sender, MouseEventArgs e)
        {
            RadioButton RB = (RadioButton)sender;
            if (RB == radioButton_0)
            {
            }
        }

        private void button_page_Paint(object sender, PaintEventArgs e)
        {
            Button B = (Button)sender;
            // A button's position in buttonsPages is its page index in the current group.
            int number = buttonsPages.IndexOf(B);

            picture.PaintTabletButtonSymbol(B, e, CurrentTabletGroup.pages[number], selectedTabletPage == number, 
                0.75m, 0.50m);
 
        }


        USBpage TabletPageFromButton(Button B) { return CurrentTabletGroup.pages[buttonsPages.IndexOf(B)]; }
        // нажатие на картинку справа от выбора группы
        private void button_page_MouseDown(object sender, MouseEventArgs e)
        {
            Button B = (Button)sender;
            int number = buttonsPages.IndexOf(B);
            
            if (e.Button == MouseButtons.Left)
            {
                // A left press selects the page, and a right press opens the colour and clear
                // menu, but only for a page marked used.
                selectedTabletPage = number;
            }
            else if (e.Button == MouseButtons.Right)
            {
                USBpage RG = CurrentTabletGroup.pages[number];
                if (!RG.used) return;
                    ContextMenuStrip CM = new ContextMenuStrip() { ShowImageMargin = false, ShowCheckMargin = false };
                    AddMenuColorsItem(CM, number, "set color for one button", false);
                    AddMenuColorsItem(CM, number, "set color for all buttons", true);
                
                ToolStripItem C = CM.Items.Add(TEXT("clear all buttons"), null, new EventHandler(clearTabletButtons_ItemClicked));
                C.ForeColor = Color.Red;
                CM.Show(B, 0, B.Height);
            }
        }

        /// <summary>
        /// The parent item's Tag carries whether the colour applies to all pages. Each colour entry
        /// carries the page index in its Tag and the colour as its BackColor.
        /// pageColor_DropDownItemClicked reads both.
        /// </summary>
        void AddMenuColorsItem(ContextMenuStrip CM, int pos, string st,bool all)
        {
            ToolStripMenuItem C = (ToolStripMenuItem)CM.Items.Add(TEXT(st));
            C.Tag = all;
            C.DropDownItemClicked += pageColor_DropDownItemClicked;

            for (int i = 0; i < colorsPages.Count; i++)
            {
                ToolStripItem CC = C.DropDownItems.Add("");
                CC.BackColor = colorsPages[i];
                CC.Tag = pos;
            }
        }
        private void pageColor_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The colour goes to page sp alone, or to every page when all is set. For example,
            // with all false and sp 3 only page 3 changes. It is stored as an ARGB int.
            bool all =  (bool)e.ClickedItem.OwnerItem.Tag;
            int sp = (int)e.ClickedItem.Tag;
            for (int i = 0; i < buttonsPages.Count; i++)
            {
                if (all || sp == i)
                {
                    CurrentTabletGroup.pages[i].buttonColor = e.ClickedItem.BackColor.ToArgb();
                    buttonsPages[i].Invalidate();
                }
            }

            RequestSaveTablet();
        }

        private void clearTabletButtons_ItemClicked(object sender, EventArgs e)
        {
            // Every page of the current group is emptied, not only the selected one.
            foreach (USBpage R in CurrentTabletGroup.pages) R.Elements.Clear();
            panel_tabletPages.Refresh();
            // Page 0 is selected before committing, so the grid reloads the now empty list, and
            // the commit writes that empty list back and requests a save.
            selectedTabletPage = 0;
            CommitChangesInTabletWindow();
        }

       
        private void tablet_Ewindow_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The list's MouseDown shows the menu, on a cell too (a second one stays open under Mono).
        }



        private void tablet_Ewindow_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ShowMenuTabletElistActions();
            }

        }

        private void ShowMenuTabletElistActions()
        {
            ContextMenuStrip CM = new ContextMenuStrip() { ShowImageMargin = false, ShowCheckMargin = false };
            // "delete the nonexistent" is offered only when some row names an element missing from
            // PROJECT.Elements. "delete selected" is offered only when rows are selected.
            bool ch = false;
            foreach (DataGridViewRow R in tablet_Ewindow.Rows)
                if (!PROJECT.Elements.ContainsKey((string)R.Tag))
                { ch = true; break; }

            if (ch)
            {
                CM.Items.Add(TEXT("delete the nonexistent"), null, new EventHandler(deleteUnusedTabletElements_ItemClicked));
            }


            if (tablet_Ewindow.SelectedRows.Count > 0)
            {
                ToolStripItem CC = CM.Items.Add(TEXT("delete selected"), null, new EventHandler(deleteTabletElements_ItemClicked));
                CC.ForeColor = Color.Red;
            }
            CM.Show(MousePosition);
        }

        private void deleteTabletElements_ItemClicked(object sender, EventArgs e)
        {
            DeleteSelectedRowsInDGV(tablet_Ewindow);
           
            CommitChangesInTabletWindow();
        }

        private void deleteUnusedTabletElements_ItemClicked(object sender, EventArgs e)
        {
            // The selection is replaced by exactly the rows whose element no longer exists, and
            // those rows are then removed through the ordinary deletion path.
            tablet_Ewindow.ClearSelection();

            foreach (DataGridViewRow R in tablet_Ewindow.Rows) if (!PROJECT.Elements.ContainsKey((string)R.Tag)) R.Selected = true;
            DeleteSelectedRowsInDGV(tablet_Ewindow);
            CommitChangesInTabletWindow();
        }


        //сохранить в текущую страницу список элементов в нужном порядке
        void CommitChangesInTabletWindow()
        {
            // The page's list is rebuilt from the row Tags in grid order, so the page keeps the
            // order shown on screen.
            CurrentTabletPage.Elements.Clear();
            for (int n = 0; n < tablet_Ewindow.Rows.Count; n++) CurrentTabletPage.Elements.Add((string)tablet_Ewindow.Rows[n].Tag);
            RequestSaveTablet();
            panel_tabletPages.Refresh();
            if(DemoTabletOpened)
            {
                // The console's page is assigned to itself, which passes the current page through
                // its setter again after the list changed.
                demoConsole.selectedTabletPage = demoConsole.selectedTabletPage;
            }
        }


        void FillTabletElementsTable()
        {
            tablet_Ewindow.Rows.Clear();
            // Rows are appended in the page's stored order, since -1 means append.
            foreach (string S in CurrentTabletPage.Elements) InsertRowToTabletElementsList(S, -1);
        }

        // позиция задана поверх реальной
        void InsertRowToTabletElementsList(string elm, int pos)
        {
            // Any position outside 0 to Rows.Count appends; for example, with 5 rows both -1 and 9
            // become 5.
            if (pos < 0 || pos > tablet_Ewindow.Rows.Count) pos = tablet_Ewindow.Rows.Count;

            tablet_Ewindow.Rows.Insert(pos, new object[] { elm });
                tablet_Ewindow.Rows[pos].Tag = elm;
        }




        private void textBox_pageComment_TextChanged(object sender, EventArgs e)
        {
            // The comment is saved on every keystroke into the currently selected page.
            CurrentTabletPage.comment = textBox_pageComment.Text;
            RequestSaveTablet();
        }




    

        private void EditBox_password_KeyPress(object sender, KeyPressEventArgs e)
        {
            EditBox T = (EditBox)sender;
            if (e.KeyChar == (char)Keys.Back)
            {
                // Backspace on the placeholder clears the whole box. Otherwise it deletes
                // normally.
                if (T.Text != nopassword) e.Handled = false;
                else { T.Text = ""; e.Handled = true; }
            }
            else if (e.KeyChar == (char)Keys.Escape)
            {

                T.StopEditing();
                T.Text = T.textBeforeEditing;
            }
            else if (e.KeyChar == '\r')
            {
                int pwd;
                // Text that is not a number, or is negative, is stored as -1, meaning no password,
                // which is shown as the placeholder.
                if (!int.TryParse(T.Text, out pwd) || pwd < 0) pwd = -1;
                else
                {
                    // Passwords must be unique within the tablet. Another group's password is
                    // refused with a sound and editing stays open.
                    USBgroup finded = currentTablet.FindGroupByPassword(pwd);
                    if (finded != null && finded != GetTabletGroupFromPasswordEditbox(T))
                    {
                        Sound.Fail();
                        return;
                    }
                }

                    // The group's password is stored and redisplayed in normalised form, such as
                    // the placeholder for -1.
                    USBgroup GR = GetTabletGroupFromPasswordEditbox(T);
                    GR.password = pwd;
                    T.Text = PasswordToText(GR.password);
                T.StopEditing();
                RequestSaveTablet();
            }
            else ProcessPasswordKeyInput(e, T);
        }

        /// <summary>
        /// Negative values mean no password and are shown as the placeholder text.
        /// </summary>
        string PasswordToText(int psw) {if (psw < 0) return nopassword; else return psw.ToString();}

        void ProcessPasswordKeyInput(KeyPressEventArgs e, EditBox T)
        {
            // разрешены только цифры и бэкспейс
            if (Char.IsDigit(e.KeyChar))
            {

                // A digit replaces the placeholder, or else replaces the selection. Only the last
                // four characters are kept; for example, typing 5 after "1234" gives "12345" and
                // then "2345".
                if (T.Text == nopassword) T.Text = e.KeyChar.ToString();
                     
                    else T.SelectedText = e.KeyChar.ToString();
                if (T.Text.Length > 4) T.Text = T.Text.Substring(T.Text.Length - 4);
            }
            else if (Char.IsLetter(e.KeyChar) || e.KeyChar == ' ')
            {
                // A letter or space puts back the placeholder, so Enter would then store -1.
                T.Text = nopassword;

            }

            // Every key, handled or ignored, leaves the caret at the end. Handled = true stops the
            // default insertion.
            T.SelectionStart = T.Text.Length;
            e.Handled = true;
        }


        private void EditBox_servicePassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            EditBox T = (EditBox)sender;
            if (e.KeyChar == (char)Keys.Escape)
            {
                T.StopEditing();
                T.Text = T.textBeforeEditing;
            }
            if (e.KeyChar == '\r')
            {
                int servicePassword;
                // Text that does not parse, such as the placeholder, leaves the service password
                // unchanged, and the box is then reset to the stored value.
                if (int.TryParse(T.Text, out servicePassword)) currentTablet.servicePassword = servicePassword;
                T.Text = currentTablet.servicePassword.ToString();
                T.StopEditing();
                RequestSaveTablet();
            }
            // Backspace is passed through, as in the group password boxes.
            else if (e.KeyChar != (char)Keys.Back) ProcessPasswordKeyInput(e, T);
        }

        USBgroup GetTabletGroupFromPasswordEditbox(EditBox T) {return currentTablet.groups[eboxesPassw.IndexOf(T) + 1];}


        private void button_page8_MouseEnter(object sender, EventArgs e)
        {
            Button B = (Button)sender;
            if (TabletPageFromButton(B).used)
            {
                if (selectedTabletPage != buttonsPages.IndexOf(B))
                    toolTip1.SetToolTip(B, TEXT("select page") + "\n" + Syntax.RightButtonText + TEXT("select buttons color"));
                else
                    toolTip1.SetToolTip(B, Syntax.RightButtonText + TEXT("select buttons color"));
            }
            else toolTip1.SetToolTip(B, TEXT("select elements to make button visible"));
        }
        private void tablet_Ewindow_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            ChangeColumnHeaderForeColor(sender, e, true);
            SetTipForColumnHeader(tablet_Ewindow, "elmt", Syntax.RightButtonText + TEXT("change element addition mode"));
        }
        private void tablet_Ewindow_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            ChangeColumnHeaderForeColor(sender, e, false);
            ClearCelltip();
        }
     
        /// <summary>
        /// The console counts as open only when it exists, has been created and was opened in demo
        /// mode.
        /// </summary>
        bool DemoTabletOpened { get { return demoConsole != null && demoConsole.Created && demoConsole.demo; }  }




        private void button_demoTablet_MouseDown(object sender, MouseEventArgs e)
        {
            // Any press while the demo console is open just closes it.
            if (DemoTabletOpened)
            {
                demoConsole.Close();
                return;
            }

            // COM activation is switched off before a console opens, including on a right press,
            // which opens nothing.
            COMactivation = false;

            if (e.Button == MouseButtons.Left)
            {
                // Ctrl with a left press opens a console modally without the project. A plain left
                // press opens a modeless console with the project, device, schema, group and page.
                if(ModifierKeys.HasFlag(Keys.Control))
                {
                    demoConsole = new usbConsole.FormUSBconsole();
                     demoConsole.ShowDialog();
                }
                else
                {
                    demoConsole = new usbConsole.FormUSBconsole(Project);
                    demoConsole.selectedDevice = SelectedDeviceIndex;
                    demoConsole.currentSchema = currentTablet;
                    demoConsole.selectedTabletGroup = selectedTabletGroup;
                    demoConsole.selectedTabletPage = selectedTabletPage;
                    demoConsole.Show();
                }
               
            }
            if (e.Button == MouseButtons.Right)
            {
                return;
            }
        }
       
      
       

        // перемещение элементов в рабочем окне
        private void button_tabletEup_MouseDown(object sender, MouseEventArgs e)
        {
            // Moving up needs one contiguous selection that does not start at row 0.
            if (!tabletEselectionSequential || tabletEselectionMin == 0)
            {
                Sound.Fail();
                return;
            }

            // The row just above the block is moved to just below it. After the removal, index max
            // is the slot right after the block. For example, with rows 2 to 4 selected, row 1 is
            // removed, the block becomes rows 1 to 3, and the moved row goes to 4.
            string B = (string)tablet_Ewindow.Rows[tabletEselectionMin - 1].Tag;
            tablet_Ewindow.Rows.RemoveAt(tabletEselectionMin - 1);
            InsertRowToTabletElementsList(B, tabletEselectionMax);
            CommitChangesInTabletWindow();
            DefineSelectionBounds(tablet_Ewindow, out tabletEselectionMin, out tabletEselectionMax, out tabletEselectionSequential);

        }



        private void button_tabletEdown_MouseDown(object sender, MouseEventArgs e)
        {
            // Moving down needs one contiguous selection that does not end at the last row.
            if (!tabletEselectionSequential || tabletEselectionMax >= tablet_Ewindow.Rows.Count-1)
            {
                Sound.Fail();
                return;
            }
            // The row just below the block is inserted at the block's start. For example, with
            // rows 2 to 4 selected in six rows, row 5 goes to 2 and the block becomes rows 3 to 5.
            string B = (string)tablet_Ewindow.Rows[tabletEselectionMax + 1].Tag;
            tablet_Ewindow.Rows.RemoveAt(tabletEselectionMax + 1);
            InsertRowToTabletElementsList(B, tabletEselectionMin);
            CommitChangesInTabletWindow();
            DefineSelectionBounds(tablet_Ewindow, out tabletEselectionMin, out tabletEselectionMax, out tabletEselectionSequential);

        }

      

        private void tablet_Ewindow_SelectionChanged(object sender, EventArgs e)
        {
            // The bounds of the selection are recomputed on every change, so the move buttons
            // always act on the current selection.
            DefineSelectionBounds(tablet_Ewindow, out tabletEselectionMin, out tabletEselectionMax, out tabletEselectionSequential);
        }

        private void button_splitScenario_MouseDown(object sender, MouseEventArgs e)
        {
            // This toggles the same splitter panel as toolStripButton_splitH_Click.
            splitter_V2.Panel2Collapsed = !splitter_V2.Panel2Collapsed;
            Sound.Pik1();

        }
    }
}
