/*
 * Exercises the screen editor of FormBoard from outside: private handlers are called by name with
 * hand-built mouse and menu-click arguments, and private fields are read back by name to check the
 * table, digits, lamps and project. One ScreenFormFixture starts the form once for the whole
 * class, points Work.directory_place at a scratch folder and makes every prompt answer Yes;
 * Dispose undoes all three and deletes the folder. Each test's constructor reopens an empty
 * project in screen mode and creates a fresh screen, so tests share the form but never a screen.
 * Most tests build rows, select some, call a handler, then Tick so the digits and lamps are
 * redrawn before they are read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using libR5;
using Xunit;

namespace base5.Tests
{
    // One form for all screen tests, working in its own folders beside the test dll.
    public class ScreenFormFixture : IDisposable
    {
        public readonly FormBoard Form;
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the folder in use
        /// before the fixture replaces it, for Dispose to put back.
        /// </summary>
        private readonly string oldPlace = Work.directory_place;
        public readonly string Place = Path.Combine(Path.GetDirectoryName(typeof(ScreenFormFixture).Assembly.Location), "screen-tests");

        public ScreenFormFixture()
        {
            // Tests that need the prompt text swap in their own lambda and must restore this one
            // in a finally block, because the fixture and its form are shared by every test in the
            // class.
            ProjectTestKit.AutoAnswer = text => Reply.Yes;
            // Set before FormRunner.Start so the form starts already working in Place.
            Work.directory_place = Place;
            Form = FormRunner.Start();
        }

        public void Dispose()
        {
            // The form is closed before the folder and prompt hook are restored, and Place is
            // deleted recursively, with everything the tests wrote into it.
            Form.Close();
            Work.directory_place = oldPlace;
            ProjectTestKit.AutoAnswer = null;
            if (Directory.Exists(Place)) Directory.Delete(Place, true);
        }
    }

    /// <summary>
    /// xUnit builds the fixture once for the class but a new ScreenTests for every test, so this
    /// constructor's reset runs before each test.
    /// </summary>
    public class ScreenTests : IClassFixture<ScreenFormFixture>
    {
        private readonly FormBoard form;

        public ScreenTests(ScreenFormFixture fixture)
        {
            form = fixture.Form;
            EnterScreenMode("");
            // a new screen of the board's type to work on
            Call("newScreen_ItemClicked", null, EventArgs.Empty);
        }

        // ------------------------------------------------------------------ helpers

        // Opens the project text as the form does and the screen mode on board 0, whose profile
        // has a single screen.
        private void EnterScreenMode(string text)
        {
            // An empty text gives an empty project; AddElement and the reload steps pass the
            // current project text instead.
            Call("CreateProjectFromText_FillTables", text, 0);
            form.Project.Name = "screen-tests";
            form.Project.MarkEpisodesErrors_createRAMlists();
            // The profile is replaced on every entry, so a test that changes EmbeddedScreen
            // affects only itself; a single embedded screen is what lets newScreen_ItemClicked
            // create a screen, of type single.
            PROJECT.Devices[0].Profile = new PROFILE("") { EmbeddedScreen = ScreenType.single };
            // Design is a non-public nested enum, so its value can only be made by parsing its
            // name against the type found through reflection.
            Type design = typeof(FormBoard).GetNestedType("Design", BindingFlags.NonPublic);
            SetMember("Dmode", Enum.Parse(design, "screen"));
        }

        /// <summary>
        /// Tries a field first, then a property; a name that is neither makes GetProperty return
        /// null, and the SetValue call then throws NullReferenceException.
        /// </summary>
        private void SetMember(string name, object value)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            FieldInfo f = typeof(FormBoard).GetField(name, all);
            if (f != null) f.SetValue(form, value);
            else typeof(FormBoard).GetProperty(name, all).SetValue(form, value);
        }

        private T Get<T>(string name) => FormRunner.Field<T>(form, name);
        private void Call(string method, params object[] args) => FormRunner.Call(form, method, args);
        /// <summary>
        /// The editor's working copy of the screen, not the object held in the project until Save.
        /// </summary>
        private SCREEN Screen => Get<SCREEN>("CurrentScreenAdj");
        private ScreenPanel Table => Get<ScreenPanel>("menuTable");
        /// <summary>
        /// Each row's Tag holds the MENUitem it shows, so level, type and brief are read and set
        /// through it.
        /// </summary>
        private MENUitem Row(int r) => (MENUitem)Table.Rows[r].Tag;

        /// <summary>
        /// One click at 0,0 with no wheel delta; the handlers here look only at the button.
        /// </summary>
        private static MouseEventArgs Mouse(MouseButtons b) => new MouseEventArgs(b, 1, 0, 0, 0);
        /// <summary>
        /// The handlers take the choice from the clicked item, its text or its Tag, so both are
        /// given.
        /// </summary>
        private static ToolStripItemClickedEventArgs Clicked(string text, object tag = null)
            => new ToolStripItemClickedEventArgs(new ToolStripMenuItem(text) { Tag = tag });

        /// <summary>
        /// Clearing first makes the listed rows the only selected ones.
        /// </summary>
        private void Select(params int[] rows)
        {
            Table.ClearSelection();
            foreach (int r in rows) Table.Rows[r].Selected = true;
        }

        /// <summary>
        /// A left press adds an element-type row; a right press opens the type menu instead.
        /// </summary>
        private void AddItem() => Call("button_add_MouseDown", Get<Button>("button_addScreenItem"), Mouse(MouseButtons.Left));

        // Adds items at the given levels, in order, and selects none.
        private void Build(params int[] levels)
        {
            // Clearing the selection before each add is what lets the new row be taken as the last
            // one and given its level.
            foreach (int l in levels)
            {
                Table.ClearSelection();
                AddItem();
                Row(Table.Rows.Count - 1).level = l;
            }
            // Run after the levels are set because it clamps them and fills the CW, CCW and click
            // targets; Build(0, 2) for example gives levels 0 and 1.
            Table.DefineEncoderBehavior();
            Table.ClearSelection();
        }

        private void Save() => Call("button_saveScreen_MouseDown", null, Mouse(MouseButtons.Left));

        /// <summary>
        /// One blinker tick redraws the digits and lamps from the selected row, so tests call it
        /// before reading colours.
        /// </summary>
        private void Tick() => Call("timer_blinker_Tick", null, EventArgs.Empty);

        // The segments a digit shows lit, bit n for segment weight n.
        private int Lit(int digit)
        {
            // Each segment control's Tag is the segment name and the weights map it to a bit; with
            // segment weights 0 and 7 lit the result is 0x81.
            Color on = Get<Color>("segONcolor");
            var weights = Get<Dictionary<string, int>>("DecodeSegmentWeight");
            int code = 0;
            foreach (Control c in Get<List<DIGIT>>("Digits")[digit].panel.Controls)
                if (c.Tag is string t && weights.ContainsKey(t) && c.BackColor == on) code |= 1 << weights[t];
            return code;
        }

        /// <summary>
        /// The code the form's own table gives for a character, to compare against what Lit reads.
        /// </summary>
        private int Char(char c) => Get<Dictionary<char, byte>>("DecodeSegmentsFromChar")[c];

        // Adds the element to the project, reopened with it, and starts a new screen.
        private void AddElement(string brief, int device, KIND kind = KIND.variable)
        {
            // PROJECT.Elements is static; reopening from the project text makes the form load the
            // element, and the reload drops the screen in progress, hence a new one.
            PROJECT.Elements[brief] = new ELEMENT { Type = kind, Device = device };
            EnterScreenMode(form.Project.Text);
            Call("newScreen_ItemClicked", null, EventArgs.Empty);
        }

        // ------------------------------------------------------------------ screens of the project

        [Fact]
        public void NewScreenOfTheProfileType_SavedAndReloadedWithTheProject()
        {
            // The constructor's new screen takes the name "panel" and the profile's single type.
            Assert.Equal("panel", Screen.name);
            Assert.Equal(ScreenType.single, Screen.type);
            Build(0, 1);
            Call("button_alarm_Click", null, EventArgs.Empty);
            Save();
            // Saving clears the unsaved-screen flag.
            Assert.False(Get<bool>("requestScreenSave"));
            Assert.Equal(new List<string> { "panel" }, form.Project.GetScreensNamesList());

            // the board shows it (the boards table's choice), and the project text keeps both
            SetMember("dselitem", 0);
            // Handing the screen to a board marks the whole project as needing saving.
            Call("selectScreen_ItemClicked", new ToolStripMenuItem("panel") { Tag = "panel" }, EventArgs.Empty);
            Assert.True(form.RequestSave);
            // Reopening from the project text shows that the board's screen, both rows and the
            // alarm setting were all kept.
            EnterScreenMode(form.Project.Text);
            Assert.Equal("panel", PROJECT.Devices[0].screenName);
            Assert.Equal("panel", Get<EditBox>("EditBox_screenName").Text);
            Assert.Equal(2, Table.Rows.Count);
            Assert.Equal(1, Row(1).level);
            Assert.True(Screen.AlarmEnabled);
        }

        [Fact]
        public void NoEmbeddedScreen_RefusesANewScreen()
        {
            string error = null;
            // Captures the refusal message while still answering Yes.
            ProjectTestKit.AutoAnswer = text => { error = text; return Reply.Yes; };
            try
            {
                // Only this test's profile is changed; the next constructor installs a new one.
                PROJECT.Devices[0].Profile.EmbeddedScreen = ScreenType.none;
                Call("newScreen_ItemClicked", null, EventArgs.Empty);
                Assert.NotNull(error);
                Assert.Empty(form.Project.screens);
            }
            finally
            {
                // Put back in finally so a failed assertion still leaves the shared prompt hook in
                // place.
                ProjectTestKit.AutoAnswer = text => Reply.Yes;
            }
        }

        [Fact]
        public void SelectAScreenFromTheList()
        {
            var one = new SCREEN(ScreenType.single, "one");
            // A second item of time type lets the test tell that the chosen screen's rows, not
            // another's, were loaded.
            one.items.Add(new MENUitem());
            one.items.Add(new MENUitem { Type = MenuItemType.time });
            form.Project.screens.Add(one);
            form.Project.screens.Add(new SCREEN(ScreenType.single, "two"));
            EditBox box = Get<EditBox>("EditBox_screenName");
            // A left press on the name box fills the list menu with one entry per project screen.
            Call("EditBox_screenName_MouseDown", box, Mouse(MouseButtons.Left));
            ContextMenuStrip list = Get<ContextMenuStrip>("screensListMenu");
            Assert.Equal(2, list.Items.Count);
            // the click on "one", as the list raises it
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(list, new object[] { new ToolStripItemClickedEventArgs(list.Items[0]) });
            list.Close();
            Assert.Equal("one", Screen.name);
            Assert.Equal(2, Table.Rows.Count);
            Assert.Equal(MenuItemType.time, Row(1).Type);
            // the editor works on a copy until the screen is saved
            Assert.NotSame(one, Screen);
        }

        [Fact]
        public void LoadAScreenFromAnotherProject()
        {
            // A separate project with one screen is turned into text and written as a project file
            // for the editor to find.
            var other = new PROJECT("");
            var s = new SCREEN(ScreenType.single, "foreign");
            s.items.Add(new MENUitem { brief = "X9" });
            other.screens.Add(s);
            string text = other.Text;
            EnterScreenMode("");
            string path = Work.FolderPROJECTS + "screen-tests-other" + PROJECT.fileExtention_project;
            File.WriteAllText(path, text);
            try
            {
                var menu = new ToolStripMenuItem();
                // Builds one entry per project file, each with a drop-down of its screens; the
                // entry text is the file name without extension.
                Call("CreateProjectsScreensMenuList", menu, true);
                ToolStripMenuItem project = null;
                foreach (ToolStripMenuItem p in menu.DropDownItems) if (p.Text == "screen-tests-other") project = p;
                ToolStripItem item = project.DropDownItems[0];
                Call("loadPanelmenu_DropDownItemClicked", project, new ToolStripItemClickedEventArgs(item));
                Assert.Equal("foreign", Screen.name);
                Assert.Equal("X9", Row(0).brief);
                Save();
                Assert.Equal("X9", form.Project.GetScreenByName("foreign").items[0].brief);
            }
            finally
            {
                // The file is removed in finally so other tests listing projects do not see it.
                File.Delete(path);
            }
        }

        [Fact]
        public void ChooseTheDigitsCount()
        {
            // The clicked item's text gives the digit count and its Tag the screen type: 8 shows
            // digits 0 to 7, 6 hides index 6 and keeps index 5.
            Call("selectDigits_DropDownItemClicked", null, Clicked("8", ScreenType.PSU));
            Assert.Equal(ScreenType.PSU, Screen.type);
            Assert.True(Get<List<DIGIT>>("Digits")[7].Visible);
            Call("selectDigits_DropDownItemClicked", null, Clicked("6", ScreenType.single));
            Assert.False(Get<List<DIGIT>>("Digits")[6].Visible);
            Assert.True(Get<List<DIGIT>>("Digits")[5].Visible);
        }

        [Fact]
        public void DeleteAScreen_AsksForSavingAndLeavesNoBoardOnIt()
        {
            form.Project.screens.Add(new SCREEN(ScreenType.single, "gone"));
            form.Project.screens.Add(new SCREEN(ScreenType.single, "kept"));
            // Board 1 shows the screen to be deleted, so the test can check its reference is
            // cleared.
            PROJECT.Devices[1].screenName = "gone";
            Call("loadPanelmenu_DropDownItemClicked", null, Clicked("gone"));
            // Cleared here so the final assertion proves the deletion set it.
            form.RequestSave = false;
            // a right click on the name, then the last entry of the menu shown (found among Mono's tool strips)
            EditBox box = Get<EditBox>("EditBox_screenName");
            ProjectTestKit.Invoke(box, "OnMouseDown", Mouse(MouseButtons.Right));
            // The manager keeps weak references to every tool strip; the last live visible
            // ContextMenuStrip is the one the right click just opened.
            var strips = (List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var menu = strips.ConvertAll(w => w.Target as ContextMenuStrip).FindLast(m => m != null && m.Visible);
            menu.Items[menu.Items.Count - 1].PerformClick();
            menu.Close();
            Assert.Equal(new List<string> { "kept" }, form.Project.GetScreensNamesList());
            // After the deletion the editor moves to the remaining screen.
            Assert.Equal("kept", Screen.name);
            Assert.Equal("", PROJECT.Devices[1].screenName);
            Assert.True(form.RequestSave);
        }

        [Fact]
        public void RenameAScreen_RenamesItAndTheBoardsFollow()
        {
            form.Project.screens.Add(new SCREEN(ScreenType.single, "old"));
            PROJECT.Devices[0].screenName = "old";
            Call("loadPanelmenu_DropDownItemClicked", null, Clicked("old"));
            // a double click on the name, then the name and Return typed
            EditBox box = Get<EditBox>("EditBox_screenName");
            // Two clicks in a row make the double click that opens the name for editing; the
            // Return typed afterwards commits it.
            ProjectTestKit.Click(box);
            ProjectTestKit.Click(box);
            ProjectTestKit.Type(form, "new\r");
            Save();
            Assert.Equal(new List<string> { "new" }, form.Project.GetScreensNamesList());
            // The board that showed the old name now shows the new one.
            Assert.Equal("new", PROJECT.Devices[0].screenName);
        }

        // ------------------------------------------------------------------ the menu table

        [Fact]
        public void AddItemsOfEachType_UpToTheLimit()
        {
            AddItem();
            Call("button_add_MouseDown", Get<Button>("button_addScreenItem"), Mouse(MouseButtons.Right));
            // Tag 1 from the type menu gives a time row, added after the element row and left
            // selected.
            Call("selectAddItemType_ItemClicked", null, Clicked("clock", 1));
            Assert.Equal(2, Table.Rows.Count);
            Assert.Equal(MenuItemType.element, Row(0).Type);
            Assert.Equal(MenuItemType.time, Row(1).Type);
            Assert.True(Table.Rows[1].Selected);
            Assert.True(Get<bool>("requestScreenSave"));

            string error = null;
            ProjectTestKit.AutoAnswer = text => { error = text; return Reply.Yes; };
            try
            {
                while (Table.Rows.Count < 256) Table.AddNode(MenuItemType.element);
                AddItem();
                Assert.Equal(256, Table.Rows.Count);
                Assert.NotNull(error);
            }
            finally
            {
                ProjectTestKit.AutoAnswer = text => Reply.Yes;
            }
        }

        [Fact]
        public void DeleteItemsWithTheirSubItems()
        {
            // Rows at levels 0 1 2 1 0: deleting row 1 also removes its level-2 child, leaving 0 1
            // 0; deleting row 0 then removes its child too, leaving 0.
            Build(0, 1, 2, 1, 0);
            Select(1);
            Call("button_delete_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { 0, 1, 0 }, Levels());
            Select(0);
            Call("button_delete_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { 0 }, Levels());
        }

        private int[] Levels()
        {
            var l = new int[Table.Rows.Count];
            for (int r = 0; r < l.Length; r++) l[r] = Row(r).level;
            return l;
        }

        [Fact]
        public void MoveAnItemUpAndDown()
        {
            // Rows a(0), b(0), c(1); moving c up puts it at index 1 with its level kept and b
            // last, giving levels 0 1 0, with the selection following c.
            Build(0, 0, 1);
            MENUitem a = Row(0), c = Row(2);
            Select(2);
            Call("Button_up_MouseDown", null, Mouse(MouseButtons.Left));
            Assert.Same(c, Row(1));
            Assert.Equal(new[] { 0, 1, 0 }, Levels());
            Assert.True(Table.Rows[1].Selected);
            Select(0);
            Call("Button_down_MouseDown", null, Mouse(MouseButtons.Left));
            Assert.Same(a, Row(1));
        }

        [Fact]
        public void IndentAndOutdent_StayInTheTree()
        {
            // Rows 0 0: the second row indents only to one deeper than the row above and outdents
            // no further than 0, however many presses.
            Build(0, 0);
            Select(1);
            Call("button_screenItemRight_MouseDown", null, Mouse(MouseButtons.Left));
            Call("button_screenItemRight_MouseDown", null, Mouse(MouseButtons.Left));
            Assert.Equal(1, Row(1).level);
            Call("button_screenItemLeft_MouseDown", null, Mouse(MouseButtons.Left));
            Call("button_screenItemLeft_MouseDown", null, Mouse(MouseButtons.Left));
            Assert.Equal(0, Row(1).level);
        }

        [Fact]
        public void CollapseToTheTopLevel()
        {
            // Levels 0 1 0: collapse hides the sub-item and keeps top-level rows shown; a second
            // press shows it again.
            Build(0, 1, 0);
            Call("Button_collapse_Click", null, EventArgs.Empty);
            Assert.False(Table.Rows[1].Visible);
            Assert.True(Table.Rows[2].Visible);
            Call("Button_collapse_Click", null, EventArgs.Empty);
            Assert.True(Table.Rows[1].Visible);
        }

        [Fact]
        public void PointAnItemAndALampTrackerAtElements()
        {
            // V1 is a variable and A1 an analog input, both on board 0; each AddElement reloads
            // the project and starts a new screen.
            AddElement("V1", 0);
            AddElement("A1", 0, KIND.IN_analog);
            Build(0, 0);
            Select(0);
            // Pressing the element button first, then giving a name, points the selected row at
            // that element.
            Call("button_itemElement_MouseDown", null, Mouse(MouseButtons.Left));
            form.SetScreenReferenceName("V1");
            Select(1);
            form.SetScreenReferenceName("A1");
            Assert.Equal("V1", Row(0).brief);
            Assert.Equal(MenuItemType.element, Row(0).Type);
            // Pointing at the analog input turns the row into a device row, and the element button
            // shows the name.
            Assert.Equal(MenuItemType.device, Row(1).Type);
            Assert.Equal("A1", Get<Button>("button_itemElement").Text);

            List<LAMP> lamps = Get<List<LAMP>>("Lamps");
            // A tracker press followed by a name sets that lamp's TrackElement and leaves the
            // row's brief as it was.
            Call("Button_tracker_MouseDown", lamps[1].button_tracker, Mouse(MouseButtons.Left));
            form.SetScreenReferenceName("V1");
            Call("Button_tracker_MouseDown", lamps[2].button_tracker, Mouse(MouseButtons.Left));
            form.SetScreenReferenceName("V1");
            Assert.Equal("V1", Row(1).lamps[1].TrackElement);
            Assert.Equal("A1", Row(1).brief);
            // deleting the tracker of lamp 2 (right click) leaves lamp 1's
            Call("Button_tracker_MouseDown", lamps[2].button_tracker, Mouse(MouseButtons.Right));
            Call("lampAction_ItemClicked", null, Clicked("delete tracker", 1));
            Assert.Equal("", Row(1).lamps[2].TrackElement);
            Assert.Equal("V1", Row(1).lamps[1].TrackElement);
        }

        // ------------------------------------------------------------------ digits and lamps

        [Fact]
        public void DigitsShowTheElementValueFromItsBoard_AndTheClock()
        {
            AddElement("V1", 1);
            // Element V1 lives on board 1, and its value there is what the digits show.
            PROJECT.Devices[1].RAM["V1"].A = 1234;
            Build(0, 0);
            Row(0).brief = "V1";
            Row(1).Type = MenuItemType.time;
            Select(0);
            Tick();
            // Digit 0 is the rightmost: 1234 shows 4, 3 with bit 7 added, 1 on digit 3, and digit
            // 4 blank.
            Assert.Equal(Char('4'), Lit(0));
            Assert.Equal(Char('3') | 0x80, Lit(1));
            Assert.Equal(Char('1'), Lit(3));
            Assert.Equal(0, Lit(4));
            Select(1);
            Tick();
            // The time row shows the day of week on digit 0, where DayOfWeek counts Sunday as 0,
            // and only bit 7 on digit 1.
            Assert.Equal(0x80, Lit(1));
            Assert.Equal(Char((char)('0' + (int)DateTime.Now.DayOfWeek)), Lit(0));
        }

        [Fact]
        public void LampColourFlashAndSound()
        {
            Build(0);
            Select(0);
            List<LAMP> lamps = Get<List<LAMP>>("Lamps");
            var colours = Get<List<RGB>>("RGBcolors");
            // Pressing a lamp's button_0 makes the colour and flash choices apply to it; tag 4
            // picks entry 4 of RGBcolors.
            Call("Button_0_MouseDown", lamps[0].button_0, Mouse(MouseButtons.Left));
            Call("selectRGB_DropDownItemClicked", null, Clicked("red", 4));
            Tick();
            Assert.Equal(colours[4].color, lamps[0].button_0.BackColor);
            // "ON" goes dark on one tick in ten
            Call("selectFlashingMode_DropDownItemClicked", null, Clicked("ON", BlinkerType.on));
            // The counter is zeroed so the next tick is the dark one: colour entry 0, then entry 4
            // again on the tick after.
            SetMember("blinkCounter", 0);
            Tick();
            Assert.Equal(colours[0].color, lamps[0].button_0.BackColor);
            Tick();
            Assert.Equal(colours[4].color, lamps[0].button_0.BackColor);

            // button_1 selects the lamp's sound; tag 3 is stored in the row's lamp and mirrored in
            // the lamp's sameSound1.
            Call("Button_1_MouseDown", lamps[0].button_1, Mouse(MouseButtons.Left));
            Call("selectItemSound_DropDownItemClicked", null, Clicked("3", 3));
            Assert.Equal(3, Row(0).lamps[0].Sound);
            Assert.Equal(3, lamps[0].sameSound1);
            // Hovering a sample starts the one-second timer, and closing the sound menu stops it.
            Call("soundSample_MouseEnter", new ToolStripMenuItem("5"), EventArgs.Empty);
            Assert.True(Get<Timer>("timer1000").Enabled);
            Call("timer1000_Tick", null, EventArgs.Empty);
            Call("selectSound_DropDownClosed", null, EventArgs.Empty);
            Assert.False(Get<Timer>("timer1000").Enabled);
        }

        [Fact]
        public void DigitMaskBySegmentClicks()
        {
            Build(0);
            Select(0);
            DIGIT d = Get<List<DIGIT>>("Digits")[2];
            Button a = null;
            // Segment "a" of digit 2 is found by its Tag, as Lit does.
            foreach (Control c in d.panel.Controls) if ((c.Tag as string) == "a") a = (Button)c;
            // The first click enables the digit's mask; the second sets the mask bit of segment a,
            // reading back as 1.
            Call("segment_Click", a, EventArgs.Empty);
            Assert.True(Row(0).MaskEnabled(2));
            Call("segment_Click", a, EventArgs.Empty);
            Assert.Equal(1, Row(0).Mask(2));
            Tick();
            // With the mask on only segment a is drawn lit, bit 0, and the mask label shows;
            // pressing it turns the mask off.
            Assert.Equal(1, Lit(2));
            Assert.True(d.label_mask.Visible);
            Call("LabelMask_MouseDown", d.label_mask, Mouse(MouseButtons.Left));
            Assert.False(Row(0).MaskEnabled(2));
        }

        [Fact]
        public void BrightnessTimeoutAndAlarm()
        {
            Build(0, 0);
            PictureBox bar = Get<PictureBox>("pictureBox_brightness");
            // A left press sets the maximum brightness and a right press lowers it by one.
            Call("pictureBox_brightness_MouseDown", bar, Mouse(MouseButtons.Left));
            Assert.Equal(SCREEN.maximumBrightness, Screen.Brightness);
            Call("pictureBox_brightness_MouseDown", bar, Mouse(MouseButtons.Right));
            Assert.Equal(SCREEN.maximumBrightness - 1, Screen.Brightness);

            // A left press sets 5 seconds, a right press turns the timeout off, and five more
            // clicks on the button reach 120.
            Call("button_timeout_MouseDown", null, Mouse(MouseButtons.Left));
            Assert.Equal(5, Screen.Timeout);
            Assert.Equal("5 sec", Get<Button>("button_timeout").Text);
            Call("button_timeout_MouseDown", null, Mouse(MouseButtons.Right));
            Assert.Equal("OFF", Get<Button>("button_timeout").Text);
            ProjectTestKit.Click(Get<Button>("button_timeout"), 5);
            Assert.Equal(120, Screen.Timeout);
            Select(1);
            // The selected row gets its own timeout switch.
            Call("button_toggleTimeout_MouseDown", null, Mouse(MouseButtons.Left));
            Assert.True(Row(1).TimeoutEnabled);

            Call("button_alarm_Click", null, EventArgs.Empty);
            Assert.True(Screen.AlarmEnabled);
        }

        [Fact]
        public void EncoderWheelAndPressMoveThroughTheMenu()
        {
            Build(0, 1, 1, 0);
            Button encoder = Get<Button>("button_encoder");
            // With nothing selected the first step picks row 0; the same step again moves to row
            // 3, its next sibling, and the opposite step returns to row 0.
            ProjectTestKit.Click(encoder, 5);
            Assert.True(Table.Rows[0].Selected);
            ProjectTestKit.Click(encoder, 5);
            Assert.True(Table.Rows[3].Selected);
            ProjectTestKit.Click(encoder, 4);
            Assert.True(Table.Rows[0].Selected);
            // A press enters the first sub-item, row 1, and starts the hold timer, which the
            // release stops.
            Call("button_encoder_MouseDown", null, Mouse(MouseButtons.Left));
            Assert.True(Table.Rows[1].Selected);
            Assert.True(Get<Timer>("timer_hold").Enabled);
            Call("button_encoder_MouseUp", null, Mouse(MouseButtons.Left));
            Assert.False(Get<Timer>("timer_hold").Enabled);
        }

        [Fact]
        public void WheelOverADigitChangesTheElementOnItsBoard()
        {
            AddElement("V1", 1);
            Build(0);
            Row(0).brief = "V1";
            Select(0);
            Panel p = Get<List<DIGIT>>("Digits")[1].panel;
            // The wheel over digit 1 changes the element's value on its own board; two steps bring
            // V1 to 20.
            ProjectTestKit.Click(p, 4);
            ProjectTestKit.Click(p, 4);
            Assert.Equal(20, PROJECT.Devices[1].RAM["V1"].A);
        }

        // ------------------------------------------------------------------ rules

        [Fact]
        public void ScreenText_RoundTrip()
        {
            var s = new SCREEN(ScreenType.PSU, "psu panel") { AlarmEnabled = true, Brightness = 3, Timeout = 30 };
            var m = new MENUitem { brief = "V 1", level = 0, TimeoutEnabled = true, HideComa = true };
            // SetMask enables the mask of digit 7 and the OR writes its byte, bits 56 to 63,
            // directly, so Mask(7) reads back 0x55.
            m.SetMask(7, true);
            m.maskArray |= 0x55L << 56;
            m.lamps[7].TrackElement = "T2";
            m.lamps[7].Sound = 6;
            m.lamps[7].B1.ColorIndex = 5;
            m.lamps[7].B1.Blink = (int)BlinkerType.onbeepCE;
            m.lamps[0].B0.ColorIndex = 2;
            s.items.Add(m);
            s.items.Add(new MENUitem { Type = MenuItemType.time, level = 1 });
            string text = s.TextWithMeta();
            var back = new SCREEN(text);
            // Text written, parsed and written again must match exactly, so every field set above
            // must survive both directions.
            Assert.Equal(text, back.TextWithMeta());
            Assert.Equal("psu panel", back.name);
            Assert.Equal(0x55, back.items[0].Mask(7));
            Assert.Equal("T2", back.items[0].lamps[7].TrackElement);
            Assert.Equal(2, back.items[0].lamps[0].B0.ColorIndex);
            Assert.Equal(MenuItemType.time, back.items[1].Type);
            // A screen from empty text has the alarm off.
            Assert.False(new SCREEN("").AlarmEnabled);
        }

        [Fact]
        public void MenuRules_LevelsAndEncoderTargets()
        {
            // levels 0 2 1 0 -1 become 0 1 1 0 0: one deeper than the row above at most
            Build(0, 0, 0, 0, 0);
            int[] wanted = { 0, 2, 1, 0, -1 };
            for (int r = 0; r < wanted.Length; r++) Row(r).level = wanted[r];
            Table.DefineEncoderBehavior();
            Assert.Equal(new[] { 0, 1, 1, 0, 0 }, Levels());
            // siblings wrap; a press enters the first sub-item, returns from a leaf to its parent
            Assert.Equal(3, Row(0).CW);
            Assert.Equal(4, Row(0).CCW);
            Assert.Equal(1, Row(2).CW);
            Assert.Equal(1, Row(0).click);
            Assert.Equal(0, Row(2).click);
            Assert.Equal(3, Row(3).click);
        }
    }
}
