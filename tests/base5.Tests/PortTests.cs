/*
 * PortProject starts a form on a freshly written empty project, then fills board 0 and eight
 * elements through the static PROJECT collections and loads their text into the form. PortTests
 * drive the choice of profile, the ports map (drags, release, double clicks, tips), the port
 * setting menus and buttons, and the reading and writing of profile files. The checks are made in
 * both directions: each element's portmark against each port template's element. The tests call
 * the form's private members through FormRunner and set private drag fields directly where a mouse
 * drag would be unreliable. PortProject.Close clears AutoAnswer so that later tests do not inherit
 * the No answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using libR5;
using Xunit;

namespace base5.Tests
{
    // The form with a project of its own: board 0 with the shipped profile "R5-16" (unless
    // noProfile) and one element of each port kind on its first fitting port.
    static class PortProject
    {
        /// <summary>
        /// The profile file is read from the hardware folder beside the test dll.
        /// </summary>
        public const string Profile = "R5-16";
        const string StartName = "i6start";

        public static FormBoard Open(bool noProfile = false)
        {
            // Questions asked while the form starts are answered No.
            ProjectTestKit.AutoAnswer = text => Reply.No;
            // The form opens the project the config names, in the folders of the test host,
            // which other test runs share: an empty project of its own is opened.
            Work.directory_place = Application.StartupPath;
            Work.createWorkDirectoriesIfNecessary();
            // An empty project file is written and named in the config as the one to open.
            File.WriteAllText(Work.FolderPROJECTS + StartName + PROJECT.fileExtention_project, "");
            OP.writeParametersListToGeneralConfigFile(new[] { StartName, "0" }, "project:");
            FormBoard form = FormRunner.Start();
            // The file is needed only for opening the form and is removed at once.
            File.Delete(Work.FolderPROJECTS + StartName + PROJECT.fileExtention_project);
            // The work folders are switched to the test data only after the form has started from
            // the host folder.
            UseDataBesideTests();
            PROJECT p = new PROJECT("");
            // With noProfile the board has no profile and every element keeps an empty mark, so a
            // test must place them by choosing the profile.
            if (!noProfile) PROJECT.Devices[0].ProfileName = Profile;
            // The marks are the first fitting ports of R5-16 for each kind, as the profile test
            // expects when it places them itself.
            Add("R1", KIND.OUT_digit, noProfile ? "" : "Q1");
            Add("PWM1", KIND.OUT_PWM, noProfile ? "" : "PWM1");
            Add("ADC1", KIND.IN_analog, noProfile ? "" : "AI1");
            Add("CNT1", KIND.Counter, noProfile ? "" : "DI1");
            Add("FRQ1", KIND.FreqMeter, noProfile ? "" : "DI2");
            Add("DLS1", KIND.Thermometer, noProfile ? "" : "T1");
            Add("OPT1", KIND.IN_photoI, noProfile ? "" : "OPT1");
            Add("V1", KIND.variable, "");
            // The form loads this project text, 0 being the second argument of its loader.
            FormRunner.Call(form, "CreateProjectFromText_FillTables", p.Text, 0);
            form.Project.Name = "i6ports";
            FormRunner.Pump(50);
            return form;
        }

        // The form roots the work folders at Application.StartupPath, which under the test host is
        // the host's folder; the shipped data lie beside the test dll.
        public static void UseDataBesideTests()
        {
            // CodeBase is a URI, so it is converted to a local path before the test dll's folder
            // is taken.
            Work.directory_place = Path.GetDirectoryName(new Uri(typeof(PortProject).Assembly.CodeBase).LocalPath);
            Work.createWorkDirectoriesIfNecessary();
        }

        static void Add(string brief, KIND kind, string port)
        {
            PROJECT.Elements.Add(brief, new ELEMENT { Type = kind, Device = 0, portmark = port });
        }

        /// <summary>
        /// Pumps after closing so the form finishes, then clears AutoAnswer so later tests get no
        /// preset reply.
        /// </summary>
        public static void Close(FormBoard form)
        {
            form.Close();
            FormRunner.Pump(50);
            ProjectTestKit.AutoAnswer = null;
        }

        /// <summary>
        /// Builds click arguments for a menu item with the given text and Tag; handlers read the
        /// Tag as a board number, an element brief or a setting.
        /// </summary>
        public static ToolStripItemClickedEventArgs Clicked(string text, object tag)
        {
            return new ToolStripItemClickedEventArgs(new ToolStripMenuItem(text) { Tag = tag });
        }

        /// <summary>
        /// Scans the map row by row for the first cell whose value equals the mark; returns null
        /// when no cell matches.
        /// </summary>
        public static DataGridViewCell PortCell(FormBoard form, string portmark)
        {
            DataGridView ports = FormRunner.Field<DataGridView>(form, "portsWindow");
            foreach (DataGridViewRow row in ports.Rows)
                foreach (DataGridViewCell cell in row.Cells)
                    if ((string)cell.Value == portmark) return cell;
            return null;
        }

        public static void OpenPortsMap(FormBoard form)
        {
            // Runs the ports panel button handler with a null sender, then pumps so the map is
            // laid out.
            FormRunner.Call(form, "toolStripButton_portsPanel_Click", null, EventArgs.Empty);
            FormRunner.Pump(50);
        }

        public static void SelectPort(FormBoard form, string portmark)
        {
            DataGridView ports = FormRunner.Field<DataGridView>(form, "portsWindow");
            // An unknown mark makes PortCell return null, which leaves no current cell.
            ports.CurrentCell = PortCell(form, portmark);
        }
    }

    public class PortTests
    {
        /// <summary>
        /// Returns the template of the given mark on board 0's current profile.
        /// </summary>
        static PORTtemplate Port(string mark) => PROJECT.Devices[0].Profile.PortTemplates[mark];

        [Fact]
        public void ProfileGivenToBoardPlacesItsPortsAndClearingIsSaved()
        {
            FormBoard form = PortProject.Open(noProfile: true);
            try
            {
                // Tag 0 chooses board 0 for the profile.
                FormRunner.Call(form, "SelectProfile_ItemClicked", null, PortProject.Clicked(PortProject.Profile, 0));
                Assert.Equal(PortProject.Profile, PROJECT.Devices[0].ProfileName);
                Assert.Equal(ScreenType.single, PROJECT.Devices[0].Profile.EmbeddedScreen);
                // Choosing the profile places each element on its first fitting port, and the
                // template points back at the element.
                Assert.Equal("Q1", PROJECT.Elements["R1"].portmark);
                Assert.Equal("AI1", PROJECT.Elements["ADC1"].portmark);
                Assert.Equal("DI1", PROJECT.Elements["CNT1"].portmark);
                Assert.Equal("R1", Port("Q1").element);
                Assert.True(form.RequestSave);
                // The profile choice is part of the project text and marks it for saving.
                Assert.Contains("profile: " + PortProject.Profile, form.Project.Text);

                // The flag is cleared so the next assertion shows that clearing the profile sets
                // it again.
                form.RequestSave = false;
                // A tag of Common.devicesQty plus the board number means clear; for board 0 the
                // tag is devicesQty itself.
                FormRunner.Call(form, "SelectProfile_ItemClicked", null, PortProject.Clicked("clear", Common.devicesQty + 0));
                Assert.Equal("", PROJECT.Devices[0].ProfileName);
                // With no profile the board has no port templates.
                Assert.Empty(PROJECT.Devices[0].Profile.PortTemplates);
                Assert.True(form.RequestSave);
            }
            finally { PortProject.Close(form); }
        }

        [Fact]
        public void PortsMapDragsRefusesReleasesFindsAndTips()
        {
            FormBoard form = PortProject.Open();
            try
            {
                PortProject.OpenPortsMap(form);
                DataGridView ports = FormRunner.Field<DataGridView>(form, "portsWindow");
                Assert.True(ports.Visible);
                // Q1 is the map's first cell, and R1 is on it.
                Assert.Equal("Q1", ports[0, 0].Value);
                Assert.Equal("R1", Port("Q1").element);

                // drag R1 with the mouse, Control held, from Q1 to the free Q2
                DataGridViewCell q1 = PortProject.PortCell(form, "Q1"), q2 = PortProject.PortCell(form, "Q2");
                Assert.True(ProjectTestKit.Drag(form, ProjectTestKit.CellOnScreen(ports, q1.ColumnIndex, q1.RowIndex),
                    ProjectTestKit.CellOnScreen(ports, q2.ColumnIndex, q2.RowIndex), control: true));
                // Both sides follow the drag: the element's mark and the references of the old and
                // new templates.
                Assert.Equal("Q2", PROJECT.Elements["R1"].portmark);
                Assert.Equal("", Port("Q1").element);
                Assert.Equal("R1", Port("Q2").element);

                // an analog input port takes no relay
                ProjectTestKit.Set(form, "dragPortsBegin", "Q2");
                ProjectTestKit.Set(form, "dragPortsOver", "AI2");
                FormRunner.Call(form, "portsWindow_DragDrop", null, null);
                Assert.Equal("Q2", PROJECT.Elements["R1"].portmark);
                // A relay is refused on an analog input, so nothing changes on either side.
                Assert.Equal("", Port("AI2").element);

                // a drag that ends outside the map leaves no drag behind: the map paints once Q2 is released
                DataGridView scenario = FormRunner.Field<DataGridView>(form, "dgv_scenario");
                // A drag that ends over the scenario grid must complete without error and leave no
                // drag in progress.
                Assert.True(ProjectTestKit.Drag(form, ProjectTestKit.CellOnScreen(ports, q2.ColumnIndex, q2.RowIndex),
                    scenario.PointToScreen(new System.Drawing.Point(scenario.Width / 2, scenario.Height / 2)), control: true));

                // release Q2
                ProjectTestKit.Set(form, "releasingCell", PortProject.PortCell(form, "Q2"));
                FormRunner.Call(form, "releasePort_ItemClicked", null, EventArgs.Empty);
                Assert.Equal("", PROJECT.Elements["R1"].portmark);
                Assert.Equal("", Port("Q2").element);
                // Painting the map must not throw once Q2 is free.
                ports.DrawToBitmap(new System.Drawing.Bitmap(ports.Width, ports.Height), ports.ClientRectangle);

                // a double click on AI1 selects its element's row
                ports.CurrentCell = PortProject.PortCell(form, "AI1");
                // The event points at cell 0,0, which is Q1, yet ADC1 is the expected result, so
                // the handler goes by the current cell set above.
                FormRunner.Call(form, "portsWindow_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                DataGridView elements = FormRunner.Field<DataGridView>(form, "windowElements");
                Assert.Equal(new[] { "ADC1" }, elements.SelectedRows.Cast<DataGridViewRow>().Select(r => (string)r.Tag));

                // the tip lists what the port can take and its element
                DataGridViewCell ai1 = PortProject.PortCell(form, "AI1");
                FormRunner.Call(form, "PortsWindow_CellMouseEnter", null, new DataGridViewCellEventArgs(ai1.ColumnIndex, ai1.RowIndex));
                string tip = FormRunner.Field<string>(form, "cellTip");
                // Two lines: what the port can take, and its element ADC1.
                Assert.Equal(2, tip.Split('\n').Length);
                Assert.Contains("( ADC1:", tip);

                // empty cells of the grid do nothing
                DataGridViewCell empty = ports.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).FirstOrDefault(c => c.Value == null);
                if (empty != null)
                {
                    ports.CurrentCell = empty;
                    FormRunner.Call(form, "portsWindow_CellDoubleClick", null, new DataGridViewCellEventArgs(empty.ColumnIndex, empty.RowIndex));
                    // a Control click on it starts no drag, and the map paints on (a failed paint ends the program)
                    var at = ProjectTestKit.CellOnScreen(ports, empty.ColumnIndex, empty.RowIndex);
                    // Start and end are the same point, so no drag can start; the form must still
                    // be up afterwards.
                    Assert.True(ProjectTestKit.Drag(form, at, at, control: true));
                    Assert.True(form.Visible);
                }
            }
            finally { PortProject.Close(form); }
        }

        [Fact]
        public void APortNameWiderThanTheMapGetsOneColumn()
        {
            FormBoard form = PortProject.Open(noProfile: true);
            // An 80-character mark is wider than the map can show in more than one column.
            string mark = new string('W', 80);
            string path = Work.FolderHardware + "i26wide" + PROJECT.fileExtention_profile;
            // A minimal profile: a name and one IN_digit port with the wide mark.
            File.WriteAllText(path, "name: i26wide\r\nport: " + mark + " IN_digit\r\n");
            try
            {
                FormRunner.Call(form, "SelectProfile_ItemClicked", null, PortProject.Clicked("i26wide", 0));
                PortProject.OpenPortsMap(form);
                // A single column holds the wide name, and the port can still be found by its
                // mark.
                Assert.Single(FormRunner.Field<DataGridView>(form, "portsWindow").Columns);
                Assert.NotNull(PortProject.PortCell(form, mark));
            }
            finally
            {
                File.Delete(path);
                PortProject.Close(form);
            }
        }

        [Fact]
        public void ElementPortCellAssignsAFreePortAndLocatesIt()
        {
            FormBoard form = PortProject.Open();
            try
            {
                PortProject.OpenPortsMap(form);
                // The parent item's Tag 0 is the board; the clicked item carries the port mark as
                // its text and the element brief as its Tag.
                ToolStripMenuItem deviceMenu = new ToolStripMenuItem(PortProject.Profile) { Tag = 0 };
                FormRunner.Call(form, "portmarkSet_DropDownItemClicked", deviceMenu, PortProject.Clicked("Q3", "R1"));
                Assert.Equal("Q3", PROJECT.Elements["R1"].portmark);
                // The old port Q1 is freed when R1 moves to Q3.
                Assert.Equal("", Port("Q1").element);
                Assert.Equal("R1", Port("Q3").element);

                // a double click on the port cell selects the port in the map, and that port alone
                DataGridView ports = FormRunner.Field<DataGridView>(form, "portsWindow");
                // Q1 is selected first so that the double click must move the selection to Q3.
                PortProject.SelectPort(form, "Q1");
                DataGridView elements = FormRunner.Field<DataGridView>(form, "windowElements");
                int row = elements.Rows.Cast<DataGridViewRow>().First(r => (string)r.Tag == "R1").Index;
                // A double click on the port column of R1's row locates its port in the map.
                FormRunner.Call(elements, "OnCellDoubleClick", new DataGridViewCellEventArgs(elements.Columns["port"].Index, row));
                Assert.Equal(new[] { "Q3" }, ports.SelectedCells.Cast<DataGridViewCell>().Select(c => (string)c.Value));
            }
            finally { PortProject.Close(form); }
        }

        [Fact]
        public void PortSettingsFromIconMenuAndMapButtonsAreSavedWithTheProject()
        {
            FormBoard form = PortProject.Open();
            try
            {
                // icon cell: thermometer resolution, analog averaging
                form.adjustedPortElementName = "DLS1";
                // The nested menu list type is private, so it is found and built through
                // reflection with a caption and the form's list of resolutions.
                Type listType = typeof(FormBoard).GetNestedType("MenuPortItemsList", BindingFlags.NonPublic);
                object menu = Activator.CreateInstance(listType, "resolution", FormRunner.Field<List<string>>(form, "dallasResolutions"));
                ToolStripMenuItem item = (ToolStripMenuItem)FormRunner.Call(form, "CreatePortParameterMenuItemsList", menu);
                // Choosing the third resolution item, index 2, stores 2 in the thermometer's P64.
                FormRunner.Call(form, "portAdj_DropDownItemClicked", item, new ToolStripItemClickedEventArgs(item.DropDownItems[2]));
                Assert.Equal(2UL, PROJECT.Elements["DLS1"].portParameter.P64);
                form.adjustedPortElementName = "ADC1";
                // The item's Tag, 6, becomes the analog input's averaging.
                FormRunner.Call(form, "SelectAverage", null, PortProject.Clicked("6 sec", 6));
                Assert.Equal(6, PROJECT.Elements["ADC1"].portParameter.Average);

                // map buttons: PWM frequency, frequency meter period
                PortProject.OpenPortsMap(form);
                // The flag is cleared so the PWM click alone must set it.
                form.RequestSave = false;
                PortProject.SelectPort(form, "PWM1");
                Button pwm = FormRunner.Field<Button>(form, "button_PWMfreq");
                Assert.True(pwm.Visible);
                // The button shows the current PWM frequency; a click moves it on to P64 1, shown
                // as "16 kHz".
                Assert.Equal("64 kHz", pwm.Text);
                pwm.PerformClick();
                Assert.Equal(1UL, PROJECT.Elements["PWM1"].portParameter.P64);
                Assert.Equal("16 kHz", pwm.Text);
                Assert.True(form.RequestSave);

                PortProject.SelectPort(form, "DI2");
                Button period = FormRunner.Field<Button>(form, "button_period");
                // The period button starts at "0.1 sec"; a click sets option bit 0, shown as "1
                // sec", which also reads as P64 1.
                Assert.Equal("0.1 sec", period.Text);
                period.PerformClick();
                Assert.Equal(1, PROJECT.Elements["FRQ1"].portParameter.OptionBit0);
                Assert.Equal("1 sec", period.Text);

                // The project is read back from its saved text, and the assertions read the static
                // elements it refilled, so every setting must have been written out.
                PROJECT saved = new PROJECT(form.Project.Text);
                Assert.Equal(2UL, PROJECT.Elements["DLS1"].portParameter.P64);
                Assert.Equal(6, PROJECT.Elements["ADC1"].portParameter.Average);
                Assert.Equal(1UL, PROJECT.Elements["PWM1"].portParameter.P64);
                Assert.Equal(1UL, PROJECT.Elements["FRQ1"].portParameter.P64);
            }
            finally { PortProject.Close(form); }
        }

        [Fact]
        public void ProfileFileAndDescriptorTextAreOneFormat()
        {
            // Only the data folders are needed here, not a form.
            PortProject.UseDataBesideTests();
            string shipped = File.ReadAllText(Work.FolderHardware + PortProject.Profile + PROJECT.fileExtention_profile);
            PROFILE p = new PROFILE(PortProject.Profile);
            Assert.True(p.SuccessfullyCreatedFromFile);
            // Writing a profile that was read from its file gives back the file's text unchanged.
            Assert.Equal(shipped, p.MakeTextForHardwareDescriptor());

            // the text a board sends reads the same way
            PROFILE fromBoard = new PROFILE("");
            // Reading the same text as a descriptor from a board must succeed and write back
            // identically.
            Assert.True(fromBoard.ReadHardwareDescriptor(shipped));
            Assert.Equal(shipped, fromBoard.MakeTextForHardwareDescriptor());
        }

        /// <summary>
        /// Each case is an invalid profile file: a port line without a name, a kind that is not a
        /// port kind, an unknown kind, a missing kind, a repeated mark, or an unknown key.
        /// </summary>
        [Theory]
        [InlineData("port: X1 IN_digit\r\n")]                           // no name
        [InlineData("name: b\r\nport: X1 variable\r\n")]               // not a port kind
        [InlineData("name: b\r\nport: X1 Relay\r\n")]                  // no such kind
        [InlineData("name: b\r\nport: X1\r\n")]                        // a port with no kind
        [InlineData("name: b\r\nport: X1 IN_digit\r\nport: X1 Counter\r\n")]   // one mark twice
        [InlineData("name: b\r\nscreen: big\r\n")]
        [InlineData("name: b\r\nflash: lots\r\n")]
        [InlineData("name: b\r\ncolour: red\r\n")]
        public void BadProfileFileGivesAnEmptyProfile(string text)
        {
            PortProject.UseDataBesideTests();
            string path = Work.FolderHardware + "i6bad" + PROJECT.fileExtention_profile;
            // The bad file is written to the hardware folder, where PROFILE looks up its name.
            File.WriteAllText(path, text);
            try
            {
                PROFILE p = new PROFILE("i6bad");
                Assert.False(p.SuccessfullyCreatedFromFile);
                Assert.Empty(p.PortTemplates);
                // A failed read leaves no ports and no name.
                Assert.Equal("", p.extractedName);
            }
            finally { File.Delete(path); }
            // A name with no file also fails.
            Assert.False(new PROFILE("i6missing").SuccessfullyCreatedFromFile);
        }

        [Fact]
        public void PortRulesFirstFittingFreePortAndReferencesFollowTheElements()
        {
            FormBoard form = PortProject.Open();
            try
            {
                // a second thermometer finds no free port: T1 is taken
                PROJECT.Elements.Add("DLS2", new ELEMENT { Type = KIND.Thermometer, Device = 0 });
                // T1 is the only thermometer port and it is taken, so the assignment fails and the
                // mark stays empty.
                Assert.False((bool)FormRunner.Call(form, "AssignElementToFreePort_oneDevice", "DLS2", 0));
                Assert.Equal("", PROJECT.Elements["DLS2"].portmark);
                // a second counter gets the first free port that can count
                PROJECT.Elements.Add("CNT2", new ELEMENT { Type = KIND.Counter, Device = 0 });
                // DI1 and DI2 are held by CNT1 and FRQ1, so the first free counting port is DI3.
                Assert.True((bool)FormRunner.Call(form, "AssignElementToFreePort_oneDevice", "CNT2", 0));
                Assert.Equal("DI3", PROJECT.Elements["CNT2"].portmark);

                // a drag onto a port of another kind swaps the names, each port keeps its kind,
                // even when the source port could not take the target's kind
                ProjectTestKit.Set(form, "dragPortsBegin", "DI3");
                ProjectTestKit.Set(form, "dragPortsOver", "DI2");
                FormRunner.Call(form, "portsWindow_DragDrop", null, null);
                // The marks swap, and each element takes the kind of its new port: CNT2 on DI2
                // becomes a FreqMeter, and FRQ1 on DI3 becomes a Counter.
                Assert.Equal("DI2", PROJECT.Elements["CNT2"].portmark);
                Assert.Equal(KIND.FreqMeter, PROJECT.Elements["CNT2"].Type);
                Assert.Equal("DI3", PROJECT.Elements["FRQ1"].portmark);
                Assert.Equal(KIND.Counter, PROJECT.Elements["FRQ1"].Type);

                // references are rebuilt from the elements: a moved mark frees its old port
                PROJECT.Elements["CNT2"].portmark = "DI4";
                form.Project.SetElementsReferencesInProfilePortTemplates();
                Assert.Equal("", Port("DI2").element);
                Assert.Equal("CNT2", Port("DI4").element);
                // a mark the profile lacks or an element on no board holds no port
                PROJECT.Elements["CNT2"].portmark = "DI9";
                PROJECT.Elements["OPT1"].Device = -1;
                form.Project.SetElementsReferencesInProfilePortTemplates();
                Assert.Equal("", Port("DI4").element);
                Assert.Equal("", Port("OPT1").element);
            }
            finally { PortProject.Close(form); }
        }
    }
}
