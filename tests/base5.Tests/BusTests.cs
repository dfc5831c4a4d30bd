/*
 * These tests drive a running FormBoard as the user would: they call its private handlers by name
 * through FormRunner.Call, talk to the boards directly through form.COM, and check results in the
 * static PROJECT.Devices scan data and the form's controls. The form scans the bus in the
 * background, so every change is followed by Until, which pumps the message loop and polls the
 * scan until the expected state shows up or time runs out. Dialogs raised by the form are answered
 * through ProjectTestKit.AutoAnswer, which each test sets before acting. Every test starts with
 * StartRealisation and ends in a finally block that clears or renumbers the boards it changed and
 * then calls Finish. That way the next test again finds boards 1 and 2 answering and empty. The
 * xUnit collection keeps these tests from running in parallel with other tests of the same form.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using libR5;
using Xunit;
using static base5.Tests.ProjectTestKit;

namespace base5.Tests
{
    // The boards on the serial bus, against the stand-in board (stubs/bus/bus.sh, started by CI
    // with boards 1 and 2 and the shipped hardware profile): realisation mode connects and
    // scans, the scan-cell menu, clocks, writing and reading programs, observation; then
    // CONNECTION's error paths.
    [Collection("FormBoard")]
    public class BusTests
    {
        /// <summary>
        /// Name of the project file written to the projects folder for each test and deleted by
        /// Finish; several tests check that the open project's name returns to it.
        /// </summary>
        const string project = "i7bus";
        /// <summary>
        /// Declares device 1 on profile R5-16 and two variables on it; tests derive other projects
        /// by replacing V2, so they can tell which project was loaded from which element key is
        /// present.
        /// </summary>
        const string projectText =
            "<#device#>\nnumber: 1\nprofile: R5-16\nscenario:\nV1 = 1\n#>\n" +
            "<#element#>\nbrief: V1\nkind: variable\ndevice: 1\ncomment: speed\n#>\n" +
            "<#element#>\nbrief: V2\nkind: variable\ndevice: 1\ncomment: level\n#>\n";

        [Fact]
        public void RealisationModeConnectsAndScansTheBoards()
        {
            // From here on, boards 1 and 2 have already been scanned and the port is open.
            FormBoard form = StartRealisation();
            try
            {
                Assert.Equal("115200", Get<Label>(form, "label_baudrate").Text);
                foreach (int n in new[] { 1, 2 })
                {
                    // Both boards started for the tests must have given a profile the scan could
                    // build, a non-empty profile name, and a clock reading.
                    ScanedData s = PROJECT.Devices[n].scanedData;
                    Assert.True(s.profile.SuccessfullyCreatedFromCode);
                    Assert.NotEqual("", s.profile.extractedName);
                    // The scanned clock must have the form hh:mm:ss dd.MM.yy;
                    // SetTheClockOfAllBoards relies on the date being its last part.
                    Assert.Matches(@"^\d\d:\d\d:\d\d \d\d\.\d\d\.\d\d$", s.declaration.Time);
                }
                // Rows 0 and 3 have no board behind them, so their scan data keeps an empty
                // profile.
                Assert.Equal("", PROJECT.Devices[0].scanedData.profile.extractedName);
                Assert.False(PROJECT.Devices[3].scanedData.profile.SuccessfullyCreatedFromCode);
                // Only takes a screenshot when BUS_SHOTS is set.
                Shot(form, "scan");
            }
            finally
            {
                Finish(form);
            }
        }

        [Fact]
        public void ScanMenuFreezesDefrostsAndClearsABoard()
        {
            FormBoard form = StartRealisation();
            try
            {
                // Board 1 is first given a small program so that freezing has something to freeze
                // and the flash length can be checked as non-zero.
                Program(form, 1, Image("x", "i7freeze", false));
                Declaration d = PROJECT.Devices[1].scanedData.declaration;
                Assert.True(d.Defrosted);

                // The menu handlers act on the board stored in devNumber_fromMenu, which normally
                // comes from the right-clicked row.
                Set(form, "devNumber_fromMenu", 1);
                FormRunner.Call(form, "freeze_ItemClicked", null, EventArgs.Empty);
                // The lambda stores the declaration it read in d, so the assertion below checks
                // the same scan that ended the wait; Until itself never fails.
                Until(() => Scanned(1) && !(d = PROJECT.Devices[1].scanedData.declaration).Defrosted, 2000);
                Assert.False(d.Defrosted);
                Assert.NotEqual(0u, d.FlashProgramLength);

                FormRunner.Call(form, "defrost_ItemClicked", null, EventArgs.Empty);
                Until(() => Scanned(1) && (d = PROJECT.Devices[1].scanedData.declaration).Defrosted, 2000);
                Assert.True(d.Defrosted);

                // Clearing must leave a flash length of 0, which is also the state Clear in the
                // helpers waits for.
                FormRunner.Call(form, "clearDevice_ItemClicked", null, EventArgs.Empty);
                Until(() => Scanned(1) && (d = PROJECT.Devices[1].scanedData.declaration).FlashProgramLength == 0, 2000);
                Assert.Equal(0u, d.FlashProgramLength);
            }
            finally
            {
                Finish(form);
            }
        }

        [Fact]
        public void MigrateAndDragRenumberABoardButNotOntoAnAnsweringOne()
        {
            FormBoard form = StartRealisation();
            try
            {
                // board 1 answers: dropping board 2 on its row is refused
                Drop(form, 2, 1);
                // A refused drop leaves board 2 answering under its old number.
                Assert.True(Answers(form.COM, 2));

                // dropped on row 3, board 2 answers as 3, and the scan goes on
                Drop(form, 2, 3);
                // The scan must find the board under its new number and no longer under the old
                // one.
                Until(() => Scanned(3) && !Scanned(2), 2000);
                Assert.True(Scanned(1) && Scanned(3));
                Assert.False(Answers(form.COM, 2));

                // Board 3 is renumbered back to 2 through the renumber menu; the chosen number
                // travels in the clicked item's Tag.
                Set(form, "devNumber_fromMenu", 3);
                FormRunner.Call(form, "renumerateDnumber_DropDownItemClicked", null,
                    new ToolStripItemClickedEventArgs(new ToolStripMenuItem("2") { Tag = 2 }));
                Until(() => Scanned(2) && !Scanned(3), 2000);
                Assert.True(Scanned(2));
                Assert.False(Answers(form.COM, 3));
            }
            finally
            {
                // Whatever board was left under numbers 3 to 7 by a failed step gets the
                // SET_DEVnumber command combined with 2, so the next test again finds boards 1 and
                // 2.
                for (int n = 3; n < 8; n++) form.COM.WriteControl_waitStatus((byte)((int)CONNECTION.BusControlCommand.SET_DEVnumber | 2), n, out _);
                Finish(form);
            }
        }

        [Fact]
        public void SaveTheBoardsProfileAsAHardwareFile()
        {
            FormBoard form = StartRealisation();
            // The hardware file is named after the profile name the board reported.
            PROFILE scanned = PROJECT.Devices[1].scanedData.profile;
            string file = Work.FolderHardware + scanned.extractedName + PROJECT.fileExtention_profile;
            // Any file already there is kept in memory and written back in the finally block, so
            // the test leaves the hardware folder as it found it.
            string before = File.Exists(file) ? File.ReadAllText(file, Encoding.Default) : null;
            try
            {
                if (before != null) File.Delete(file);
                // Answers every dialog raised while saving with Reply.None, so nothing waits for a
                // click.
                ProjectTestKit.AutoAnswer = text => Reply.None;
                Set(form, "devNumber_fromMenu", 1);
                Set(form, "savingProfile_name", scanned.extractedName);
                FormRunner.Call(form, "saveProfile_ItemClicked", null, EventArgs.Empty);
                // Loading the profile by name reads it back from the hardware folder; equal
                // descriptor text means the saved file holds the scanned profile unchanged.
                PROFILE saved = new PROFILE(scanned.extractedName);
                Assert.True(saved.SuccessfullyCreatedFromFile);
                Assert.Equal(scanned.MakeTextForHardwareDescriptor(), saved.MakeTextForHardwareDescriptor());
            }
            finally
            {
                // Restores the earlier file, or removes the one this test created.
                if (before != null) File.WriteAllText(file, before, Encoding.Default);
                else if (File.Exists(file)) File.Delete(file);
                Finish(form);
            }
        }

        [Fact]
        public void SetTheClockOfAllBoards()
        {
            FormBoard form = StartRealisation();
            try
            {
                // Both boards are first given this fixed clock value, so the wait below only ends
                // through the synchronisation.
                byte[] old = { 0, 0, 12, 1, 1, 1, 1 };
                foreach (int n in new[] { 1, 2 }) Assert.Equal(CONNECTION.Confirmation.ANSWER, form.COM.WriteClock(old, n));
                // A Tag of -1 selects all boards, as the menu item named all does.
                FormRunner.Call(form, "TimeSynchro_ItemClicked", null,
                    new ToolStripItemClickedEventArgs(new ToolStripMenuItem("all") { Tag = -1 }));
                string today = DateTime.Now.ToString("dd.MM.yy");
                // Comparing only the date part keeps the check from depending on the seconds that
                // pass between writing and scanning.
                Until(() => PROJECT.Devices[1].scanedData.declaration.Time.EndsWith(today)
                    && PROJECT.Devices[2].scanedData.declaration.Time.EndsWith(today), 2000);
                Assert.EndsWith(today, PROJECT.Devices[1].scanedData.declaration.Time);
                Assert.EndsWith(today, PROJECT.Devices[2].scanedData.declaration.Time);
            }
            finally
            {
                Finish(form);
            }
        }

        // Writing is offered only for a board whose profile is the project's profile of that
        // board; the write itself waits on PROJECT.MakeCode.
        [Fact]
        public void WritingIsRefusedForABoardWhoseProfileDiffers()
        {
            FormBoard form = StartRealisation();
            try
            {
                // Both buttons follow the selected row; read only needs a scanned board, while
                // write also needs the profiles to match.
                Button write = Get<Button>(form, "button_writeFlash"), read = Get<Button>(form, "button_readLAN");
                Select(form, 1);
                // Changes the project's profile for board 1 to a name the board did not report.
                PROJECT.Devices[1].ProfileName = "i7other";
                // Gives the form time to refresh the buttons after the row and the profile change.
                FormRunner.Pump(60);
                Until(() => read.Enabled, 1000);
                Assert.True(read.Enabled);
                Assert.False(write.Enabled);
                // With the project's profile equal to the scanned one again, writing must become
                // available.
                PROJECT.Devices[1].ProfileName = PROJECT.Devices[1].scanedData.profile.extractedName;
                Until(() => write.Enabled, 1000);
                Assert.True(write.Enabled);
            }
            finally
            {
                Finish(form);
            }
        }

        [Fact]
        public void WriteTheProgramToABoardAndReadItBack()
        {
            FormBoard form = StartRealisation();
            try
            {
                Select(form, 1);
                // Text and name are taken before writing, to compare with what is read back from
                // the flash.
                string text = form.Project.Text, name = form.Project.Name;
                // Called with a left click as the button's mouse handler would be.
                FormRunner.Call(form, "WriteFlash", Left);
                Assert.True(PROJECT.Devices[1].IsProgrammed);
                Until(() => Scanned(1) && PROJECT.Devices[1].scanedData.declaration.Defrosted, 2000);
                // Reads exactly as many bytes as the scan reports in flash and parses them back
                // into project text and name.
                ProjectFull back = form.COM.ReadText(1, PROJECT.Devices[1].scanedData.declaration.FlashProgramLength);
                Assert.Equal(text, back.text);
                Assert.Equal(name, back.name);
            }
            finally
            {
                Clear(form, 1);
                Finish(form);
            }
        }

        [Fact]
        public void ProgramAllBoardsWithReadProtection()
        {
            FormBoard form = StartRealisation();
            try
            {
                Select(form, 1);
                // Board 2's project profile is set to the scanned one so that WriteAllDevices does
                // not refuse it.
                PROJECT.Devices[2].ProfileName = PROJECT.Devices[2].scanedData.profile.extractedName;
                // The menu item switches read protection on in the project's configuration, and
                // the next write takes that over into the image.
                FormRunner.Call(form, "readProtection_ItemClicked", null, EventArgs.Empty);
                Assert.True(form.Project.config.ReadProtection);
                FormRunner.Call(form, "WriteAllDevices");
                Assert.True(PROJECT.Devices[1].IsProgrammed);
                Until(() => Scanned(1) && PROJECT.Devices[1].scanedData.declaration.ReadProtection, 2000);
                Assert.True(PROJECT.Devices[1].scanedData.declaration.ReadProtection);
                // A protected board gives back only R as text instead of the project.
                Assert.Equal("R", form.COM.ReadText(1, PROJECT.Devices[1].scanedData.declaration.FlashProgramLength).text);
            }
            finally
            {
                // Both boards were programmed, so both are cleared.
                Clear(form, 1, 2);
                Finish(form);
            }
        }

        [Fact]
        public void ReadAProjectBackFromABoardUnlessProtectedOrEmpty()
        {
            FormBoard form = StartRealisation();
            // Collects every dialog text in order, so each read attempt can be matched with the
            // message it produced.
            var said = new System.Collections.Generic.List<string>();
            try
            {
                // None stands for closing each dialog without a choice.
                ProjectTestKit.AutoAnswer = text => { said.Add(text); return Reply.None; };
                Clear(form, 1);
                Select(form, 1);
                FormRunner.Call(form, "button_readDevice_MouseDown", null, Left);
                // Board 1 was just cleared, so the first message must say there is no program.
                Assert.Contains("not programed", said[0]);

                string text = projectText.Replace("V2", "W7");
                // Board 2 gets the image with the protection flag set and board 1 the same project
                // without it.
                Program(form, 2, Image(text, "i7read", true));
                Program(form, 1, Image(text, "i7read", false));
                // The scan reports the flag from the image header.
                Assert.True(PROJECT.Devices[2].scanedData.declaration.ReadProtection);

                Select(form, 2);
                FormRunner.Call(form, "button_readDevice_MouseDown", null, Left);
                Assert.Contains("protected", said[1]);
                // A refused read leaves the open project untouched.
                Assert.Equal(project, form.Project.Name);

                Select(form, 1);
                FormRunner.Call(form, "button_readDevice_MouseDown", null, Left);
                Assert.Equal("i7read", form.Project.Name);
                Assert.Contains("W7", PROJECT.Elements.Keys);
                // A project loaded from a board is not saved to disk yet, so the form asks for
                // saving.
                Assert.True(form.RequestSave);
            }
            finally
            {
                Clear(form, 1, 2);
                Finish(form);
            }
        }

        [Fact]
        public void FindTheBoardsThatHoldTheOpenProject()
        {
            FormBoard form = StartRealisation();
            string said = null;
            try
            {
                // Board 1 holds the open project under its own name, and board 2 the same text
                // under another name, so only board 1 may match.
                Program(form, 1, Image(form.Project.Text, form.Project.Name, false));
                Program(form, 2, Image(form.Project.Text, "another", false));
                ProjectTestKit.AutoAnswer = text => { said = text; return Reply.None; };
                FormRunner.Call(form, "progOneDevicefindSameProject_ItemClicked", null, EventArgs.Empty);
                // The message must end by naming one board, board 1.
                Assert.EndsWith(": 1 (#1)", said);
            }
            finally
            {
                Clear(form, 1, 2);
                Finish(form);
            }
        }

        [Fact]
        public void ObservationReadsTheProjectFromTheBoardsAndShowsLiveValues()
        {
            FormBoard form = StartRealisation();
            try
            {
                string text = projectText.Replace("V2", "W8");
                foreach (int n in new[] { 1, 2 }) Program(form, n, Image(text, "i7observed", false));

                // Switching to observation loads the project from the boards instead of the open
                // file.
                FormRunner.Call(form, "toolStripButton_observe_Click", null, EventArgs.Empty);
                Assert.True(form.ObservationMode);
                Assert.Equal("i7observed", form.Project.Name);
                Assert.Contains("W8", PROJECT.Elements.Keys);
                // the board's live values arrive, one board per 20 ms tick, and change
                ScanedData live = PROJECT.Devices[1].scanedData;
                // dataOK turns true once a regular read of board 1 has given one value per RAM
                // element.
                Until(() => live.dataOK, 2000);
                Assert.Equal(PROJECT.Devices[1].RAM.Count, live.data.Count);
                // Each element's index points to its value in the board's data list.
                int first = live.data[PROJECT.Devices[1].RAM["W8"].index];
                Until(() => live.data[PROJECT.Devices[1].RAM["W8"].index] != first, 2000);
                Assert.NotEqual(first, live.data[PROJECT.Devices[1].RAM["W8"].index]);
                // and the element's value shown in its row follows
                int shown = PROJECT.Devices[1].RAM["W8"].A;
                Until(() => PROJECT.Devices[1].RAM["W8"].A != shown, 2000);
                Assert.NotEqual(shown, PROJECT.Devices[1].RAM["W8"].A);

                // Switching observation off must bring back the project that was open before.
                FormRunner.Call(form, "toolStripButton_observe_Click", null, EventArgs.Empty);
                Assert.False(form.ObservationMode);
                Assert.Equal(project, form.Project.Name);
            }
            finally
            {
                Clear(form, 1, 2);
                Finish(form);
            }
        }

        // No port open: every call answers at once, with nothing. An absent board: the same,
        // within a few milliseconds.
        [Fact]
        public void CallsWithoutAPortOrToAnAbsentBoardGiveNoAnswerAtOnce()
        {
            // Never connected, so the port is closed.
            var c = new CONNECTION();
            Assert.False(c.ReadDeviceProfile(1, out Declaration d, out PROFILE p));
            Assert.Equal(0u, d.FlashProgramLength);
            Assert.Equal("", p.extractedName);
            Assert.Equal(CONNECTION.Confirmation.noAnswer, c.WriteControl(CONNECTION.BusControlCommand.FREEZE_THE_DEVICE, 1, out byte status));
            Assert.Equal(0, status);
            Assert.Empty(c.ReadCode(1, 100));
            Assert.Equal("", c.ReadText(1, 100).text);

            var time = System.Diagnostics.Stopwatch.StartNew();
            // Connecting can fail while the port is still busy, so it is tried up to 20 times.
            for (int i = 0; i < 20 && !c.Opened; i++) c.Connect();
            Assert.True(c.Opened);
            Assert.True(Answers(c, 1));
            time.Restart();
            // Board 4 does not answer, and the timeout must stay within 30 ms.
            Assert.False(c.ReadDeviceProfile(4, out d, out p));
            Assert.InRange(time.ElapsedMilliseconds, 0, 30);
            Assert.Equal("", p.extractedName);
            var sd = new ScanedData();
            // A failed regular read leaves dataOK false.
            c.ReadRegular(4, ref sd, 3);
            Assert.False(sd.dataOK);
            c.Disconnect();
            Assert.False(c.Opened);
        }

        #region helpers
        // Starts the form on this test's project and switches to realisation mode, as the user
        // does; returns once boards 1 and 2 have been scanned.
        static FormBoard StartRealisation()
        {
            // Creates the work folders before the project file and the general configuration are
            // written into them.
            Work.createWorkDirectoriesIfNecessary();
            File.WriteAllText(Work.FolderPROJECTS + project + PROJECT.fileExtention_project, projectText, Encoding.Default);
            // Writes the project's name, followed by 1, under the project: entry of the general
            // configuration, so the form opens this project on start.
            OP.writeParametersListToGeneralConfigFile(new[] { project, "1" }, "project:");
            FormBoard form = FormRunner.Start();
            // The same handler the mode menu calls; the programming item switches to realisation
            // mode, which opens the port and starts the scan.
            FormRunner.Call(form, "SelectDmode", Get<ToolStripMenuItem>(form, "toolStripMenuItem_programing"));
            // Up to 5 s for the port to open and both boards to be scanned.
            Until(() => form.COM.Opened && Scanned(1) && Scanned(2), 5000);
            return form;
        }

        /// <summary>
        /// A board counts as scanned once the scan could build its profile from the code it read.
        /// </summary>
        static bool Scanned(int n)
        {
            return PROJECT.Devices[n].scanedData.profile.SuccessfullyCreatedFromCode;
        }

        /// <summary>
        /// Returns on success or timeout alike; the caller's assertion decides.
        /// </summary>
        static void Until(Func<bool> condition, int milliseconds)
        {
            // Between checks the message loop runs for 20 ms, so the form's timers and scan keep
            // working while the test waits.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end) FormRunner.Pump(20);
        }

        static void Finish(FormBoard form)
        {
            // Dialogs raised while leaving realisation mode, such as a save request, are answered
            // No, so nothing is written and the next test starts clean.
            ProjectTestKit.AutoAnswer = text => Reply.No;
            FormRunner.Call(form, "SelectDmode", Get<ToolStripMenuItem>(form, "toolStripMenuItem_design"));
            ProjectTestKit.Finish(form);
            // Disconnects the port even if the mode change left it open, before the project file
            // is deleted.
            form.COM.Disconnect();
            DeleteProjects(project);
        }

        static void Shot(Form form, string name)
        {
            // The folder for screenshots comes from the environment; with no value, no screenshot
            // is taken.
            string dir = Environment.GetEnvironmentVariable("BUS_SHOTS");
            if (string.IsNullOrEmpty(dir)) return;
            using (var b = new Bitmap(form.Width, form.Height))
            {
                // Copies the form's area from the screen, so the form must be visible and on top.
                using (Graphics g = Graphics.FromImage(b)) g.CopyFromScreen(form.Location, Point.Empty, form.Size);
                b.Save(Path.Combine(dir, name + ".png"), ImageFormat.Png);
            }
        }

        /// <summary>
        /// A single left click at 0,0, for handlers that check which button was pressed.
        /// </summary>
        static readonly MouseEventArgs Left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

        // A flash image as PROJECT.MakeCode makes it (see OP): header, then the project text,
        // name and date piles.
        static System.Collections.Generic.List<byte> Image(string text, string name, bool protect)
        {
            // Eight header bytes: bytes 1 to 4 get the total length below, and byte 5 is 1 for a
            // read-protected image.
            var image = new System.Collections.Generic.List<byte> { 0, 0, 0, 0, 0, (byte)(protect ? 1 : 0), 0, 0 };
            Pile(image, 'C', Encoding.Default.GetBytes(text));
            Pile(image, 'N', Encoding.Default.GetBytes(name));
            Pile(image, 'D', Encoding.ASCII.GetBytes("2024-06-03 14:05:09"));
            // One closing zero byte after the last pile.
            image.Add(0);
            // Writes the total length into bytes 1 to 4 in BitConverter's byte order; for text x
            // and name i7freeze the image has 8 + 6 + 13 + 24 + 1 = 52 bytes.
            byte[] length = BitConverter.GetBytes(image.Count);
            for (int i = 0; i < 4; i++) image[1 + i] = length[i];
            return image;
        }

        static void Pile(System.Collections.Generic.List<byte> image, char letter, byte[] bytes)
        {
            // Each pile is one letter, a four-byte length and the bytes, so a name of 8 bytes
            // takes 13.
            image.Add((byte)letter);
            image.AddRange(BitConverter.GetBytes(bytes.Length));
            image.AddRange(bytes);
        }

        // Whether the board answers a scan (a few tries: on a busy machine an answer may come late).
        static bool Answers(CONNECTION c, int n)
        {
            // Up to five scans; the first answer ends the loop.
            for (int i = 0; i < 5; i++)
                if (c.ReadDeviceProfile(n, out _, out _)) return true;
            return false;
        }

        // Writes the image to the board as the form does, and waits for the scan to report it.
        static void Program(FormBoard form, int n, System.Collections.Generic.List<byte> image)
        {
            // TryProgramDevice writes the device's flash list, so the image is put there first.
            PROJECT.Devices[n].flash = image;
            Assert.True((bool)FormRunner.Call(form, "TryProgramDevice", n));
            // The scan reports the new program once its flash length equals the image size.
            Until(() => PROJECT.Devices[n].scanedData.declaration.FlashProgramLength == (uint)image.Count, 2000);
        }

        // Clears the boards (block 0 starting with 0xFF), also after the form closed the port,
        // and waits for the scan to report them empty.
        static void Clear(FormBoard form, params int[] boards)
        {
            // Reopens the port if the form has closed it, trying up to 20 times.
            for (int i = 0; i < 20 && !form.COM.Opened; i++) form.COM.Connect();
            foreach (int n in boards)
            {
                // A whole 1024-byte block 0, with 0xFF in its first byte and the board's number in
                // byte 7.
                byte[] block = new byte[1024];
                block[0] = 0xFF;
                block[7] = (byte)n;
                form.COM.WriteFlash1024(block, 0, n);
                // && binds before ||: the wait ends as soon as the scan is no longer active, as
                // after leaving realisation mode, or once board n is scanned with flash length 0.
                Until(() => !form.COM.activated || Scanned(n) && PROJECT.Devices[n].scanedData.declaration.FlashProgramLength == 0, 2000);
            }
        }

        // Selects one board's row (under Mono selecting a row keeps the others selected).
        static void Select(FormBoard form, int n)
        {
            DataGridView table = Get<DataGridView>(form, "devtable");
            table.Rows[n].Selected = true;
            // Up to three passes deselecting the other rows, until exactly one row is selected.
            for (int pass = 0; pass < 3 && table.SelectedRows.Count != 1; pass++)
                foreach (DataGridViewRow row in table.Rows)
                    if (row.Index != n) row.Selected = false;
            FormRunner.Pump(30);
        }

        // A scan cell dragged with the mouse from one row and dropped on another.
        static void Drop(FormBoard form, int from, int to)
        {
            DataGridView table = Get<DataGridView>(form, "devtable");
            // The drag starts and ends in the scan column of the two rows.
            int scan = table.Columns["scan"].Index;
            // Drag must report that the mouse drag was carried out; whether the board is
            // renumbered is checked by the caller.
            Assert.True(ProjectTestKit.Drag(form, ProjectTestKit.CellOnScreen(table, scan, from), ProjectTestKit.CellOnScreen(table, scan, to)));
        }
        #endregion
    }
}
