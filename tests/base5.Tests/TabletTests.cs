/*
 * Drives the board form in tablet mode by calling its private handlers and reading its private
 * fields by name through FormRunner. Each UI test writes a project file from text, loads it by
 * name, enters tablet mode, and always ends in Stop. Stop closes the form, deletes both test
 * project files and clears the automatic answer. The tests run in order in one collection because
 * they share the form's project folder and ProjectTestKit.AutoAnswer. The tests cover design
 * editing, group and service passwords, page contents, the red display of missing elements and the
 * demo console. One test also checks the TabletSchema text round trip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using base5;
using libR5;
using USBconsole;
using Xunit;

namespace base5.Tests
{
    // Tablet consoles (jobs-C J25-J28, jobs-A job 39): the editor's handlers, the tablet text, the
    // password rules and the demo tablet.
    public class TabletTests
    {
        /// <summary>
        /// The files of both names are deleted by Stop; the second name is used only as the other
        /// project a design is cloned from.
        /// </summary>
        const string projectName = "tabletTestProject";
        const string otherProjectName = "tabletTestOther";

        /// <summary>
        /// Builds one element record of the project text. For example, Element("tv1", "pump") gives
        /// a record with brief tv1, kind variable, device 0 and comment pump, closed by "#&gt;".
        /// </summary>
        static string Element(string brief, string comment)
        {
            return "<#element#>\nbrief: " + brief + "\nkind: variable\ndevice: 0\ncomment: " + comment + "\n#>\n";
        }

        // A project with three elements and, when given, tablet designs.
        static string ProjectText(params TabletSchema[] tablets)
        {
            // The tests click these three briefs and put them on pages.
            string text = Element("tv1", "pump") + Element("tv2", "valve") + Element("tv3", "fan");
            // Each design is wrapped as a tablet record around its own Text, as the project text
            // stores it.
            foreach (TabletSchema T in tablets) text += "<#tablet#>\n" + T.Text + "#>\n";
            return text;
        }

        static TabletSchema Schema(string name)
        {
            // Built from empty text, a schema has four groups with password -1 and the pages the
            // tests index, such as groups[3] and pages[9].
            TabletSchema T = new TabletSchema("");
            T.Name = name;
            return T;
        }

        static string ProjectPath(string name)
        {
            // The same path the form saves to: projects folder, name, project extension.
            return Work.FolderPROJECTS + name + PROJECT.fileExtention_project;
        }

        // Starts the form, opens the project written from the text and enters tablet mode.
        static FormBoard StartInTablet(string text)
        {
            // Questions asked while starting and loading are answered No.
            ProjectTestKit.AutoAnswer = t => Reply.No;
            FormBoard form = FormRunner.Start();
            // Written with Encoding.Default, which is also the encoding the project is read back
            // with below.
            File.WriteAllText(ProjectPath(projectName), text, Encoding.Default);
            FormRunner.Call(form, "LoadExistingProjectByName", projectName);
            EnterMode(form, "tablet");
            return form;
        }

        static void EnterMode(FormBoard form, string mode)
        {
            ToolStripMenuItem modes = FormRunner.Field<ToolStripMenuItem>(form, "toolStripMenuItem_Dmode");
            // The mode item is found by its Tag text; First throws if no item has that tag.
            ToolStripItem item = modes.DropDownItems.Cast<ToolStripItem>().First(i => i.Tag.ToString() == mode);
            FormRunner.Call(form, "SelectDmode", item);
            // Lets the messages queued by the mode change run before the test goes on.
            FormRunner.Pump(50);
        }

        static void Stop(FormBoard form)
        {
            // The form is closed first, then the project files are deleted.
            form.Close();
            foreach (string name in new[] { projectName, otherProjectName })
                if (File.Exists(ProjectPath(name))) File.Delete(ProjectPath(name));
            ProjectTestKit.AutoAnswer = null;
        }

        /// <summary>
        /// The accessors below read private fields by name, so a renamed field makes every test
        /// fail here.
        /// </summary>
        static PROJECT Project(FormBoard form) { return FormRunner.Field<PROJECT>(form, "Project"); }
        static TabletSchema Current(FormBoard form) { return FormRunner.Field<TabletSchema>(form, "currentTablet"); }
        static USBpage CurrentPage(FormBoard form) { return FormRunner.Field<USBpage>(form, "CurrentTabletPage"); }
        static int Group(FormBoard form) { return FormRunner.Field<int>(form, "selectedTabletGroup"); }
        static int Page(FormBoard form) { return FormRunner.Field<int>(form, "selectedTabletPage"); }

        static MouseEventArgs Left { get { return new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0); } }

        // Types text into an edit box as the user does after a double click, then presses a key.
        static void TypeAndPress(FormBoard form, string box, string handler, string text, char key)
        {
            EditBox B = FormRunner.Field<EditBox>(form, box);
            // Leaves the box as a double click does: the earlier text kept and the box writable.
            B.textBeforeEditing = B.Text;
            B.ReadOnly = false;
            B.Text = text;
            // The handler gets the box as sender; the tests commit with '\r' and also send single
            // keys.
            FormRunner.Call(form, handler, B, new KeyPressEventArgs(key));
        }

        // A double click on the name box, then the name and Return typed, as a user does.
        static void Rename(FormBoard form, string name)
        {
            EditBox B = FormRunner.Field<EditBox>(form, "EditBox_tabletName");
            // Two clicks put the box into editing, then the typed name and Return commit it.
            ProjectTestKit.Click(B);
            ProjectTestKit.Click(B);
            ProjectTestKit.Type(form, name + "\r");
        }

        // A left click on the element's row in the elements window.
        static void ClickElement(FormBoard form, string brief)
        {
            DataGridView W = FormRunner.Field<DataGridView>(form, "windowElements");
            // Rows hold the element brief in their Tag; First throws if the brief is not listed.
            DataGridViewRow row = W.Rows.Cast<DataGridViewRow>().First(r => (string)r.Tag == brief);
            FormRunner.Call(form, "windowElements_CellMouseDown", W,
                new DataGridViewCellMouseEventArgs(0, row.Index, 5, 5, Left));
        }

        static List<string> TabletRows(FormBoard form)
        {
            DataGridView T = FormRunner.Field<DataGridView>(form, "tablet_Ewindow");
            // Row Tags give the element names in display order.
            return T.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Tag).ToList();
        }

        static Button PageButton(FormBoard form, int page)
        {
            // The page buttons are indexed by page number.
            return FormRunner.Field<List<Button>>(form, "buttonsPages")[page];
        }

        static void SelectTablet(FormBoard form, string name)
        {
            // The clicked item's text is the design's name.
            FormRunner.Call(form, "selectTablet_ItemClicked", null, new ToolStripItemClickedEventArgs(new ToolStripMenuItem(name)));
        }

        // J25: create, rename, select, clone from another project, delete; saved with the project.
        [Fact]
        public void Designs_CreateRenameSelectCloneDelete_SavedWithProject()
        {
            FormBoard form = StartInTablet(ProjectText());
            try
            {
                // Before any design is added, the current design has an empty name.
                Assert.Equal("", Current(form).Name);
                FormRunner.Call(form, "addTabletConsole_Click", null, EventArgs.Empty);
                // The first new design is named console1.
                Assert.Equal("console1", Project(form).tablets.Single().Name);
                // Adding a design marks the project as needing a save.
                Assert.True(form.RequestSave);

                // A rename keeps editing the renamed design.
                Rename(form, "boiler");
                Assert.Equal("boiler", Project(form).tablets[0].Name);
                Assert.Same(Project(form).tablets[0], Current(form));

                FormRunner.Call(form, "addTabletConsole_Click", null, EventArgs.Empty);
                // The first design was renamed, so the name console1 is free again for the second
                // new design.
                Assert.Equal("console1", Current(form).Name);
                // A name another design has is refused.
                Rename(form, "boiler");
                // The refused rename leaves the second design named console1.
                Assert.Equal(new[] { "boiler", "console1" }, Project(form).tablets.Select(t => t.Name));
                SelectTablet(form, "boiler");
                Assert.Same(Project(form).tablets[0], Current(form));

                // Clone a design of another project, as its menu item holds it.
                TabletSchema garden = Schema("boiler");
                garden.groups[0].pages[1].Elements.Add("tv2");
                File.WriteAllText(ProjectPath(otherProjectName), ProjectText(garden), Encoding.Default);
                // The file is split into records, and the first tablet record is taken; record[1]
                // is the design's text, which the clone menu item carries in its Tag.
                string[] record = PROJECT.SplitProjectText(File.ReadAllText(ProjectPath(otherProjectName), Encoding.Default))
                    .First(r => r[0] == PROJECT.textDelimiter_tablet);
                ToolStripItem item = new ToolStripMenuItem(garden.Name) { Tag = new TabletSchema(record[1]).Text };
                FormRunner.Call(form, "selectCloneTablet_DropDownItemClicked", null, new ToolStripItemClickedEventArgs(item));
                // The name boiler is taken, so the clone gets boiler1.
                Assert.Equal("boiler1", Current(form).Name);
                // The clone keeps the page contents of the source design.
                Assert.Equal(new[] { "tv2" }, Current(form).groups[0].pages[1].Elements);

                // Deleting the current clone leaves boiler as the current design.
                FormRunner.Call(form, "deleteTabletConsole_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "boiler", "console1" }, Project(form).tablets.Select(t => t.Name));
                Assert.Equal("boiler", Current(form).Name);

                // Saving and reloading shows that the designs are stored in the project file.
                FormRunner.Call(form, "SaveProject");
                FormRunner.Call(form, "LoadExistingProjectByName", projectName);
                EnterMode(form, "tablet");
                Assert.Equal(new[] { "boiler", "console1" }, Project(form).tablets.Select(t => t.Name));
            }
            finally { Stop(form); }
        }

        // J26: choose a group, set the groups' passwords and the service password.
        [Fact]
        public void Groups_PasswordsAndServicePassword()
        {
            FormBoard form = StartInTablet(ProjectText(Schema("panel")));
            try
            {
                // Checking the radio button runs its handler, which selects group 2.
                FormRunner.Field<RadioButton>(form, "radioButton_password2").Checked = true;
                Assert.Equal(2, Group(form));

                TypeAndPress(form, "editBox_password1", "EditBox_password_KeyPress", "1234", '\r');
                TypeAndPress(form, "editBox_password3", "EditBox_password_KeyPress", "77", '\r');
                TypeAndPress(form, "editBox_servicePassword", "EditBox_servicePassword_KeyPress", "4321", '\r');
                TabletSchema T = Current(form);
                // Only groups 1 and 3 got passwords; groups 0 and 2 keep -1, which means no
                // password.
                Assert.Equal(new[] { -1, 1234, -1, 77 }, T.groups.Select(g => g.password));
                Assert.Equal(4321, T.servicePassword);
                // After Return, the box shows the stored number.
                Assert.Equal("1234", FormRunner.Field<EditBox>(form, "editBox_password1").Text);
                Assert.True(form.RequestSave);

                // Selecting the design again returns to the start group, and its radio shows it.
                SelectTablet(form, "panel");
                Assert.Equal(0, Group(form));
                Assert.True(FormRunner.Field<RadioButton>(form, "radioButton_0").Checked);
            }
            finally { Stop(form); }
        }

        // J27: select a page, its comment, colour, add, reorder and remove elements, clear.
        [Fact]
        public void Page_CommentColourElementsOrderClear()
        {
            FormBoard form = StartInTablet(ProjectText(Schema("panel")));
            try
            {
                // A left mouse down on page button 2 selects page 2.
                FormRunner.Call(form, "button_page_MouseDown", PageButton(form, 2), Left);
                Assert.Equal(2, Page(form));
                // Setting the comment box's text stores it as the selected page's comment, as the
                // assertion below shows.
                FormRunner.Field<TextBox>(form, "textBox_pageComment").Text = "heating";
                // Clicking elements that are not on the page adds them in click order.
                ClickElement(form, "tv1");
                ClickElement(form, "tv2");
                ClickElement(form, "tv3");
                USBpage P = Current(form).groups[0].pages[2];
                Assert.Equal("heating", P.comment);
                Assert.Equal(new[] { "tv1", "tv2", "tv3" }, P.Elements);

                // Move the last row up; a block at the top cannot move up.
                DataGridView list = FormRunner.Field<DataGridView>(form, "tablet_Ewindow");
                list.ClearSelection();
                // Only the last row is selected, so moving it up swaps tv3 and tv2.
                list.Rows[2].Selected = true;
                FormRunner.Call(form, "button_tabletEup_MouseDown", null, Left);
                Assert.Equal(new[] { "tv1", "tv3", "tv2" }, P.Elements);
                list.ClearSelection();
                list.Rows[0].Selected = true;
                // The selected rows start at the top, so the block cannot move up and the order
                // stays the same.
                list.Rows[1].Selected = true;
                FormRunner.Call(form, "button_tabletEup_MouseDown", null, Left);
                Assert.Equal(new[] { "tv1", "tv3", "tv2" }, P.Elements);

                // A click on an element of the page removes it.
                ClickElement(form, "tv3");
                Assert.Equal(new[] { "tv1", "tv2" }, P.Elements);
                // The page grid is rebuilt from the page's element list.
                Assert.Equal(P.Elements, TabletRows(form));

                ContextMenuStrip menu = new ContextMenuStrip();
                // The colour menu is built into a fresh menu, and swatch 6 of its first item's
                // drop-down is picked; the page's button colour becomes that swatch's back colour.
                FormRunner.Call(form, "AddMenuColorsItem", menu, 2, "set color for one button", false);
                ToolStripItem swatch = ((ToolStripMenuItem)menu.Items[0]).DropDownItems[6];
                FormRunner.Call(form, "pageColor_DropDownItemClicked", null, new ToolStripItemClickedEventArgs(swatch));
                Assert.Equal(swatch.BackColor.ToArgb(), P.buttonColor);

                // Clearing marks every page unused, returns to page 0 and empties the page grid.
                FormRunner.Call(form, "clearTabletButtons_ItemClicked", null, EventArgs.Empty);
                Assert.DoesNotContain(Current(form).groups[0].pages, p => p.used);
                Assert.Equal(0, Page(form));
                Assert.Empty(TabletRows(form));
            }
            finally { Stop(form); }
        }

        // Job 39: an element missing from the project is drawn in red and can be deleted.
        [Fact]
        public void PageList_MissingElementRedAndDeleted()
        {
            TabletSchema T = Schema("panel");
            // "gone" is not an element of the project.
            T.groups[0].pages[0].Elements.AddRange(new[] { "tv1", "gone" });
            FormBoard form = StartInTablet(ProjectText(T));
            try
            {
                DataGridView list = FormRunner.Field<DataGridView>(form, "tablet_Ewindow");
                // A fixed size keeps both rows on screen, so they can be drawn to a bitmap.
                list.Size = new Size(200, 200);
                Assert.Equal(new[] { "tv1", "gone" }, TabletRows(form));
                Assert.False(HasRed(list, 0));
                Assert.True(HasRed(list, 1));

                // a right click on a row opens one menu; its first item deletes the missing
                ProjectTestKit.CloseMenus();
                ProjectTestKit.Click(list, 3, list.GetCellDisplayRectangle(0, 0, false));
                // Reads ToolStripManager's private static list of weak references to tool strips,
                // and keeps the context menus that are still alive and visible.
                var menus = ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.Static | BindingFlags.NonPublic)
                    .GetValue(null)).Select(w => w.Target as ContextMenuStrip).Where(m => m != null && m.Visible).ToList();
                Assert.Single(menus);
                // The menu's first item removes the missing element, leaving only tv1 on the page.
                menus[0].Items[0].PerformClick();
                Assert.Equal(new[] { "tv1" }, Current(form).groups[0].pages[0].Elements);
            }
            finally { Stop(form); }
        }

        // Whether the painted row has pure red text.
        static bool HasRed(DataGridView list, int row)
        {
            // Clears the selection so that a selected row's colours do not change the pixels
            // checked.
            list.ClearSelection();
            // An empty rectangle for a row that is not shown makes the loops run zero times, and
            // the result is false.
            Rectangle r = list.GetRowDisplayRectangle(row, false);
            using (Bitmap bmp = new Bitmap(list.Width, list.Height))
            {
                // The whole grid is drawn, then only the pixels inside the row's rectangle are
                // compared with exact red.
                list.DrawToBitmap(bmp, new Rectangle(0, 0, list.Width, list.Height));
                for (int y = r.Top; y < r.Bottom; y++)
                    for (int x = r.Left; x < r.Right; x++)
                        if (bmp.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()) return true;
            }
            return false;
        }

        // J28: the demo tablet opens on the editor's design, group and page; each window follows
        // the other; a second click closes it.
        [Fact]
        public void DemoTablet_FollowsTheEditorBothWays()
        {
            // Group 0 holds tv1 on page 0 and tv2 on page 3; group 1 has password 11 and tv3 on
            // page 5.
            TabletSchema T = Schema("panel");
            T.groups[0].pages[0].Elements.Add("tv1");
            T.groups[0].pages[3].Elements.Add("tv2");
            T.groups[1].password = 11;
            T.groups[1].pages[5].Elements.Add("tv3");
            FormBoard form = StartInTablet(ProjectText(T));
            try
            {
                // Page 3 is selected first, so the demo must open on page 3 and show tv2.
                FormRunner.Call(form, "button_page_MouseDown", PageButton(form, 3), Left);
                Button demoButton = FormRunner.Field<Button>(form, "button_demoTablet");
                // The first mouse down opens the demo console; a second one, below, closes it.
                FormRunner.Call(form, "button_demoTablet_MouseDown", demoButton, Left);
                FormRunner.Pump(50);
                usbConsole.FormUSBconsole demo = FormRunner.Field<usbConsole.FormUSBconsole>(form, "demoConsole");
                Assert.True(demo.Created && demo.demo);
                Assert.Same(Current(form), demo.currentSchema);
                Assert.Equal(3, demo.selectedTabletPage);
                Assert.Equal(new[] { "tv2" }, ConsoleRows(demo));

                // Editor to console: a group chosen in the editor.
                FormRunner.Field<RadioButton>(form, "radioButton_password1").Checked = true;
                Assert.Equal(1, demo.selectedTabletGroup);
                Assert.Equal(new[] { "tv3" }, ConsoleRows(demo));

                // Console to editor: back to the start group, page 0; the editor follows on its
                // status timer.
                FormRunner.Call(demo, "buttonStart_Click", null, EventArgs.Empty);
                FormRunner.Call(demo, "pageButton_Click", FormRunner.Field<List<Button>>(demo, "pageButtons")[0], EventArgs.Empty);
                FormRunner.Pump(100);
                Assert.Equal(0, Group(form));
                Assert.Equal(0, Page(form));
                Assert.True(FormRunner.Field<RadioButton>(form, "radioButton_0").Checked);

                // An element added in the editor shows on the console at once.
                ClickElement(form, "tv3");
                Assert.Equal(new[] { "tv1", "tv3" }, ConsoleRows(demo));

                FormRunner.Call(form, "button_demoTablet_MouseDown", demoButton, Left);
                FormRunner.Pump(50);
                // After the second mouse down and a pump, the demo console is no longer created.
                Assert.False(demo.Created);
            }
            finally { Stop(form); }
        }

        static List<string> ConsoleRows(usbConsole.FormUSBconsole demo)
        {
            // The console's grid rows also hold element names in their Tag.
            return FormRunner.Field<DataGridView>(demo, "grid").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Tag).ToList();
        }

        // The tablet text: every part comes back, alone and inside the project text.
        [Fact]
        public void TabletText_RoundTrip()
        {
            // A name holding a colon and a space checks that the name survives the text form.
            TabletSchema T = Schema("hall: 2");
            T.servicePassword = 9876;
            T.groups[2].password = 5;
            USBpage P = T.groups[2].pages[9];
            // A comment with '#', a real newline and a literal backslash-n checks that these are
            // written and read back unchanged.
            P.comment = "#two\nlines \\n";
            P.buttonColor = Color.Teal.ToArgb();
            P.Elements.AddRange(new[] { "tv3", "tv1" });
            T.groups[0].pages[4].buttonColor = Color.Red.ToArgb();

            TabletSchema back = new TabletSchema(T.Text);
            Assert.Equal(T.Text, back.Text);
            Assert.Equal("hall: 2", back.Name);
            Assert.Equal(9876, back.servicePassword);
            Assert.Equal(5, back.groups[2].password);
            // A group whose password was never set reads back as -1.
            Assert.Equal(-1, back.groups[1].password);
            Assert.Equal("#two\nlines \\n", back.groups[2].pages[9].comment);
            Assert.Equal(Color.Teal.ToArgb(), back.groups[2].pages[9].buttonColor);
            Assert.Equal(new[] { "tv3", "tv1" }, back.groups[2].pages[9].Elements);
            Assert.Equal(Color.Red.ToArgb(), back.groups[0].pages[4].buttonColor);

            // Two designs in one project text come back in their order and with the same text.
            PROJECT project = new PROJECT(ProjectText(T, Schema("other")));
            Assert.Equal(new[] { T.Text, Schema("other").Text }, project.tablets.Select(t => t.Text));
        }

        // Passwords: unique among the groups (a group may keep its own), typed as at most four
        // digits; the console opens a group by its password and all groups by the service one.
        [Fact]
        public void Passwords_Rules()
        {
            FormBoard form = StartInTablet(ProjectText(Schema("panel")));
            try
            {
                // Group 2 is refused 1234 because group 1 has it, while group 1 may take its own
                // password again.
                TypeAndPress(form, "editBox_password1", "EditBox_password_KeyPress", "1234", '\r');
                TypeAndPress(form, "editBox_password2", "EditBox_password_KeyPress", "1234", '\r');
                TypeAndPress(form, "editBox_password1", "EditBox_password_KeyPress", "1234", '\r');
                TabletSchema T = Current(form);
                Assert.Equal(1234, T.groups[1].password);
                Assert.Equal(-1, T.groups[2].password);
                Assert.Same(T.groups[1], T.FindGroupByPassword(1234));
                // A search for -1 finds nothing, so groups without a password are never opened by
                // one.
                Assert.Null(T.FindGroupByPassword(-1));

                // Typed keys: the last four digits stay; a letter means no password; backspace
                // clears "(no)" at once.
                EditBox box = FormRunner.Field<EditBox>(form, "editBox_password2");
                TypeAndPress(form, "editBox_password2", "EditBox_password_KeyPress", "", '1');
                // After 1 and 2345, five digits were typed and only the last four, 2345, remain.
                foreach (char c in "2345") FormRunner.Call(form, "EditBox_password_KeyPress", box, new KeyPressEventArgs(c));
                Assert.Equal("2345", box.Text);
                // A letter turns the box to "(no)".
                FormRunner.Call(form, "EditBox_password_KeyPress", box, new KeyPressEventArgs('x'));
                Assert.Equal("(no)", box.Text);
                // Backspace on "(no)" empties the box at once.
                FormRunner.Call(form, "EditBox_password_KeyPress", box, new KeyPressEventArgs('\b'));
                Assert.Equal("", box.Text);
                // Committing "(no)" stores -1, so 1234 is no longer any group's password.
                TypeAndPress(form, "editBox_password1", "EditBox_password_KeyPress", "(no)", '\r');
                Assert.Equal(-1, T.groups[1].password);

                T.groups[3].password = 55;
                T.servicePassword = 999;
                // The console is built directly on the project, and the schema is set by hand.
                usbConsole.FormUSBconsole console = new usbConsole.FormUSBconsole(Project(form));
                console.currentSchema = T;
                // 55 is group 3's password, so group 3 opens.
                FormRunner.Call(console, "EnterPassword", "55");
                Assert.Equal(3, console.selectedTabletGroup);
                // 1234 was cleared above, so it opens nothing and group 3 stays selected.
                FormRunner.Call(console, "EnterPassword", "1234");
                Assert.Equal(3, console.selectedTabletGroup);
                Assert.False(FormRunner.Field<bool>(console, "service"));
                // The service password sets the console's service state.
                FormRunner.Call(console, "EnterPassword", "999");
                Assert.True(FormRunner.Field<bool>(console, "service"));
                // Stop closes only the form, so this console is disposed here.
                console.Dispose();
            }
            finally { Stop(form); }
        }
    }
}
