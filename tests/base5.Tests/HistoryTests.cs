/*
 * Tests of the history that FormBoard keeps as its private chronology list of Chron entries. Every
 * edit appends one entry and makes it form.CurrentChrone. Undo, redo and a double click on a row
 * of the outputW grid rebuild the project from an entry, together with the element selection and
 * the filter button states. The other tests cover the question asked before newer entries are
 * dropped, the editor that a return must close, the panel whose shown state is kept in the general
 * config file, and the project text, which must survive being read and written back unchanged.
 * Each form test cleans up in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using libR5;
using Xunit;
using static base5.Tests.ProjectTestKit;

namespace base5.Tests
{
    // The history: every edit an entry; undo, redo and a jump restore the project with its
    // selections and filters; the panel; and the project text every entry keeps.
    public class HistoryTests
    {
        [Fact]
        public void UndoRedoAndJumpRestoreProjectSelectionsAndFilters()
        {
            FormBoard form = StartWith("i3hist", SampleText);
            // The private list is read directly so that entries can be counted and located.
            var chronology = Get<List<Chron>>(form, "chronology");
            var used = Get<ToolStripButton_Filter>(form, "toolStripButton_filterUsed");
            var elements = Get<DataGridView>(form, "windowElements");
            try
            {
                // Entries made while loading the project come before start.
                int start = chronology.Count;
                // A left press on the "used" filter turns it on (Positive) without adding an
                // entry. The add that follows then records the filter state.
                Invoke(form, "toolStripButton_filter_MouseDown", used, Click(MouseButtons.Left));
                Invoke(form, "button_addElement_Click", form, EventArgs.Empty);
                // The add makes exactly one new entry.
                Assert.Equal(start + 1, chronology.Count);
                Assert.Equal("element added: V2", form.CurrentChrone.Message);
                // The row index of the newly selected element is kept so the test can check that
                // redo restores it.
                int added = elements.SelectedRows[0].Index;

                Invoke(form, "undo_MouseDown", form, Click(MouseButtons.Left));
                Assert.False(PROJECT.Elements.ContainsKey("V2"));
                // Undo goes back to the entry before the add, in which the filter was still off.
                Assert.Equal(FilterState.No, used.state);

                Invoke(form, "redo_MouseDown", form, Click(MouseButtons.Left));
                Assert.True(PROJECT.Elements.ContainsKey("V2"));
                Assert.Equal(FilterState.Positive, used.state);
                Assert.Equal(added, elements.SelectedRows[0].Index);
                // Restoring an entry keeps the project's name.
                Assert.Equal("i3hist", form.Project.Name);

                var output = Get<DataGridView>(form, "outputW");
                // Row start - 1 is the last entry from before the add. A double click there jumps
                // back to the three sample elements.
                Invoke(form, "outputW_CellDoubleClick", output, new DataGridViewCellEventArgs(0, start - 1));
                Assert.Equal(3, PROJECT.Elements.Count);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3hist");
            }
        }

        [Fact]
        public void AnEditAfterUndoDropsTheNewerEntriesOnlyWhenAllowed()
        {
            FormBoard form = StartWith("i3drop", SampleText);
            var chronology = Get<List<Chron>>(form, "chronology");
            try
            {
                // An add followed by an undo leaves one entry newer than the current one.
                Invoke(form, "button_addElement_Click", form, EventArgs.Empty);
                Invoke(form, "undo_MouseDown", form, Click(MouseButtons.Left));
                int count = chronology.Count;

                // Answering No refuses to drop the newer entry, so the edit is not made at all:
                // the count stays and V2 does not appear.
                ProjectTestKit.AutoAnswer = text => Reply.No;
                Invoke(form, "button_addElement_Click", form, EventArgs.Empty);
                Assert.Equal(count, chronology.Count);
                Assert.False(PROJECT.Elements.ContainsKey("V2"));

                // Answering Yes drops the newer entry and appends the new edit. The count stays
                // the same, and the current entry is the last one.
                ProjectTestKit.AutoAnswer = text => Reply.Yes;
                Invoke(form, "button_addElement_Click", form, EventArgs.Empty);
                Assert.Equal(count, chronology.Count);
                Assert.Equal(count - 1, chronology.IndexOf(form.CurrentChrone));
                Assert.True(PROJECT.Elements.ContainsKey("V2"));
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3drop");
            }
        }

        // A return in the history that takes away the edited formula closes the editor: a key typed
        // next went into a row no longer there and ended the program.
        [Fact]
        public void AReturnInTheHistoryClosesTheFormulaEditor()
        {
            // An empty text gives an empty project, so the inserted episode is the only one on
            // board 0.
            FormBoard form = StartWith("i27edit", "");
            var grid = Get<DataGridView>(form, "dgv_scenario");
            try
            {
                Invoke(form, "button_insertEpisode_MouseDown", form, Click(MouseButtons.Left));
                int formula = grid.Columns["formula"].Index;
                grid.CurrentCell = grid[formula, 0];
                // The double click opens the formula editor on the new episode's formula cell.
                Invoke(form, "dgv_scenario_CellDoubleClick", grid, new DataGridViewCellEventArgs(formula, 0));
                // the history shown, a click on its undo button, one where the editor was, and a key
                if (Get<SplitContainer>(form, "splitter_H1").Panel2Collapsed) Invoke(form, "toolStripButton_chronology_Click", form, EventArgs.Empty);
                var editor = Get<RichTextBox>(form, "editBox_Formula");
                // The editor's screen area is saved now, because the undo below removes its row.
                Rectangle where = editor.RectangleToScreen(editor.ClientRectangle);
                // The history's undo button goes back to before the episode was inserted.
                ProjectTestKit.Click(Get<Button>(form, "button_chronologyUp"));
                // This click lands in the client area where the editor was, and the key is typed
                // after it; neither may reach the removed row.
                ProjectTestKit.Click(form, 1, form.RectangleToClient(where));
                Type(form, "7");
                // The editor must be closed and the episode gone.
                Assert.False(Get<bool>(form, "editorActive"));
                Assert.Empty(PROJECT.Devices[0].Scenario.Episodes);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i27edit");
            }
        }

        [Fact]
        public void HistoryPanelShowsAndHidesAndTheChoiceIsKept()
        {
            FormBoard form = StartWith("i3panel", "");
            var splitter = Get<SplitContainer>(form, "splitter_H1");
            // The test starts from whatever state the panel is in and checks that each toggle
            // flips it.
            bool shown = !splitter.Panel2Collapsed;
            try
            {
                Invoke(form, "toolStripButton_chronology_Click", form, EventArgs.Empty);
                Assert.Equal(shown, splitter.Panel2Collapsed);
                // The config keeps the new choice: "OFF" after hiding a panel that was shown, "ON"
                // after showing a hidden one.
                Assert.Equal(shown ? "OFF" : "ON", OP.getParameterFromGeneralConfigFile("chronePanelON:"));
                Invoke(form, "toolStripButton_chronology_Click", form, EventArgs.Empty);
                // The second toggle restores the starting state.
                Assert.Equal(shown, !splitter.Panel2Collapsed);

                // The shown panel draws every entry's text, the first ("project loaded") as the next.
                if (!shown) Invoke(form, "toolStripButton_chronology_Click", form, EventArgs.Empty);
                Invoke(form, "button_addElement_Click", form, EventArgs.Empty);
                // The pump lets the new entry be drawn before the grid is captured.
                FormRunner.Pump(100);
                var output = Get<DataGridView>(form, "outputW");
                using (var bitmap = new Bitmap(output.Width, output.Height))
                {
                    output.DrawToBitmap(bitmap, new Rectangle(Point.Empty, output.Size));
                    int first = DarkPixels(bitmap, output.GetRowDisplayRectangle(0, false));
                    int second = DarkPixels(bitmap, output.GetRowDisplayRectangle(1, false));
                    // The second row must have dark text, and the first must have more than half
                    // as many dark pixels; a first row drawn without its text would fail.
                    Assert.True(second > 0 && first > second / 2, $"dark text pixels: first row {first}, second row {second}");
                }
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3panel");
            }
        }

        /// <summary>
        /// Counts the pixels in the band whose luma, using the weights 0.299, 0.587 and 0.114, is
        /// below 128. White (255) is not counted; black (0) and pure red (about 76) are. The band
        /// must lie inside the bitmap, or GetPixel throws; an empty band counts 0.
        /// </summary>
        static int DarkPixels(Bitmap bitmap, Rectangle band)
        {
            int n = 0;
            for (int y = band.Top; y < band.Bottom; y++)
                for (int x = band.Left; x < band.Right; x++)
                {
                    Color c = bitmap.GetPixel(x, y);
                    if (0.299 * c.R + 0.587 * c.G + 0.114 * c.B < 128) n++;
                }
            return n;
        }

        // Everything the form reads back from a project survives its text (screens and tablets
        // are read by their own types; a port with a port mark needs the boards' profiles).
        [Fact]
        public void ProjectTextRoundTrip()
        {
            // Sections open with a tag such as <#device#> and close with #>. The sample sets one
            // key of every kind that the form reads for the config, a device and an input element.
            string text =
                "<#config#>\nreadProtection: 1\n#>\n" +
                "<#device#>\nnumber: 3\nprofile: board-a\nscreen: main\nLAN: 1\nscenario:\n##x = 1\n\nV1 = 2\n#>\n" +
                "<#element#>\nbrief: ADC1\nkind: IN_analog\ndevice: 3\ncomment: water\nunit: °C\n" +
                "portSetting: 5\naverage: 7\nsensor: pt100\nKmax: 10\nKmin: -10\nKstep: 2\nKvalue: 4\nsaved: 12.5\n#>\n";
            // The constructor fills the static Devices and Elements, which the assertions below
            // read.
            var project = new PROJECT(text);
            ELEMENT E = PROJECT.Elements["ADC1"];
            DEVICE d = PROJECT.Devices[3];
            Assert.True(project.config.ReadProtection);
            // The scenario lines give three episodes, including the empty one, and the first comes
            // back as "#x = 1", one "#" shorter than its line.
            Assert.Equal(new object[] { "board-a", "main", true, 3 }, new object[] { d.ProfileName, d.screenName, d.connectedToLAN, d.Scenario.Episodes.Count });
            Assert.Equal("#x = 1", d.Scenario.Episodes[0].Text);
            // The port mark is empty because the text gives none; portSetting 5 comes back as P64
            // 5UL and "saved" comes back as the string "12.5".
            Assert.Equal(new object[] { KIND.IN_analog, 3, "water", "°C", "", 5UL, 7, "pt100", 10, -10, 2, 4, "12.5" },
                new object[] { E.Type, E.Device, E.comment, E.UnitSign, E.portmark, E.portParameter.P64, E.portParameter.Average,
                    E.sensorName, E.K_max, E.K_min, E.K_step, E.K_value, E.savedValue });

            string written = project.Text;
            // The written text must not change when it is packed and read again.
            Assert.Equal(written, PROJECT.FromPack(new ProjectFull("copy", written)).Text);
            // Reading an empty project's text followed by this text must give the same written
            // text as this text alone.
            Assert.Equal(written, new PROJECT(new PROJECT("").Text + written).Text);
        }
    }
}
