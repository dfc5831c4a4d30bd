/*
 * Drives the board form's design-mode menu, the element and scenario filters and the settings menu
 * (language, sound, tooltips) through their private handlers, with a small sample project made
 * fresh for each test. Each test starts from StartWith with its own project name and removes that
 * project in its finally block. Where a test changes shared static flags, the general config file
 * or the active filter state, it restores them before closing the form, so the tests do not depend
 * on the order they run in.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using libR5;
using Xunit;
using static base5.Tests.ProjectTestKit;

namespace base5.Tests
{
    // Design modes, the filters and the settings menu (language, sound, tips).
    public class SettingsTests
    {
        /// <summary>
        /// The refusal message is captured through AutoAnswer, and the test then checks that the
        /// menu's caption and the mode have not moved.
        /// </summary>
        [Fact]
        public void ARefusedModeLeavesTheFormAndTheMenuInCreation()
        {
            FormBoard form = StartWith("i3mode", SampleText);
            var head = Get<ToolStripMenuItem>(form, "toolStripMenuItem_Dmode");
            string shown = head.Text;
            string refusal = null;
            try
            {
                // boards with episodes but no profile cannot be debugged
                ProjectTestKit.AutoAnswer = text => { refusal = text; return Reply.Yes; };
                // The debug item is passed as the one the user chose.
                Invoke(form, "SelectDmode", Get<ToolStripMenuItem>(form, "toolStripMenuItem_debug"));
                Assert.Equal("device profile is not selected", refusal);
                Assert.Equal(shown, head.Text);
                Assert.Equal("Create", Get<object>(form, "Dmode").ToString());
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3mode");
            }
        }

        /// <summary>
        /// In the sample project a left click on the devices filter keeps only devices (V1), a
        /// right click keeps everything else (K1, R1), and reset shows all three again.
        /// </summary>
        [Fact]
        public void ElementFiltersPositiveNegativeAndReset()
        {
            FormBoard form = StartWith("i3filter", SampleText);
            var grid = Get<DataGridView>(form, "windowElements");
            var devices = Get<ToolStripButton_Filter>(form, "toolStripButton_filterDevices");
            // Lists the element names, taken from row tags, of the rows still visible, sorted so
            // the asserts do not depend on row order.
            Func<string[]> visible = () => grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Tag).OrderBy(b => b).ToArray();
            try
            {
                Invoke(form, "toolStripButton_filter_MouseDown", devices, Click(MouseButtons.Left));
                FormRunner.Pump(60);
                Assert.Equal(new[] { "V1" }, visible());
                Invoke(form, "toolStripButton_filter_MouseDown", devices, Click(MouseButtons.Right));
                FormRunner.Pump(60);
                Assert.Equal(new[] { "K1", "R1" }, visible());
                Invoke(form, "toolStripButton_resetElementsFilters_Click", form, EventArgs.Empty);
                FormRunner.Pump(60);
                // Reset must also put the button's own state back to No, not only show the rows.
                Assert.Equal(FilterState.No, devices.state);
                Assert.Equal(3, visible().Length);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3filter");
            }
        }

        /// <summary>
        /// Checks that a right click on the filter bar's button clears an active filter, and that a
        /// left click shows or hides the bar.
        /// </summary>
        [Fact]
        public void ScenarioFilterAndTheFilterBar()
        {
            FormBoard form = StartWith("i3bar", SampleText);
            var scenario = Get<DataGridView>(form, "dgv_scenario");
            var comments = Get<ToolStripButton_Filter>(form, "toolStripButton_filterComments");
            var bar = Get<ToolStrip>(form, "toolStrip_filters");
            try
            {
                Invoke(form, "toolStripButton_filter_MouseDown", comments, Click(MouseButtons.Right));
                FormRunner.Pump(60);
                // A right click on the comments filter hides the sample scenario's first row.
                Assert.False(scenario.Rows[0].Visible);
                Invoke(form, "toolStripButton_showFilters_MouseDown", form, Click(MouseButtons.Right));
                FormRunner.Pump(60);
                // A right click on the show-filters button brings the hidden row back.
                Assert.True(scenario.Rows[0].Visible);

                bool shown = bar.Visible;
                Invoke(form, "toolStripButton_showFilters_MouseDown", form, Click(MouseButtons.Left));
                // A left click flips both the bar's visibility and the shared filterPanelON flag.
                // A second click must return both to the state found at the start.
                Assert.Equal(!shown, bar.Visible);
                Assert.Equal(!shown, Common.filterPanelON);
                Invoke(form, "toolStripButton_showFilters_MouseDown", form, Click(MouseButtons.Left));
                Assert.Equal(shown, bar.Visible);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3bar");
            }
        }

        /// <summary>
        /// A filter state set before the form closes must be read back by a new form on the same
        /// project.
        /// </summary>
        [Fact]
        public void AFilterIsKeptOverARestart()
        {
            FormBoard form = StartWith("i15filter", SampleText);
            // A getter rather than a stored reference, because the form is replaced midway and the
            // button must come from the current one.
            Func<ToolStripButton_Filter> used = () => Get<ToolStripButton_Filter>(form, "toolStripButton_filterUsed");
            used().state = FilterState.Positive;
            form.Close();
            form = StartWith("i15filter", SampleText);
            try
            {
                Assert.Equal(FilterState.Positive, used().state);
            }
            finally
            {
                // Put back to No before the form closes, so the Positive state is not carried on
                // to later runs.
                used().state = FilterState.No;
                Finish(form);
                DeleteProjects("i15filter");
            }
        }

        // How many handlers the component's event holds, by the static key its class keeps for it.
        static int Handlers(System.ComponentModel.Component c, Type owner, string key)
        {
            // Component keeps its event handlers in the non-public Events list, keyed by a static
            // object that the owning class holds in a non-public static field.
            var events = (System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component)
                .GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c);
            Delegate d = events[owner.GetField(key, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)];
            // A key with no handlers gives null, which counts as 0.
            return d == null ? 0 : d.GetInvocationList().Length;
        }

        [Fact]
        public void LanguageFromTheShippedFile()
        {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language", "russian" + Lang.languageExtention);
            string installed = Work.FolderLanguage + "russian" + Lang.languageExtention;
            // When the build output is itself the installed folder, there is nothing to copy, and
            // the finally block must not delete the shipped file.
            bool copied = Path.GetFullPath(shipped) != Path.GetFullPath(installed);
            if (copied) File.Copy(shipped, installed, true);
            FormBoard form = StartWith("i3lang", "");
            try
            {
                var settings = Get<ToolStripMenuItem>(form, "ToolStripMenuItem_settings");
                // The settings menu builds its items when it is opening, so this is invoked before
                // the language submenu is read.
                Invoke(form, "ToolStripMenuItem_settings_DropDownOpening", settings, EventArgs.Empty);
                var language = Get<ToolStripMenuItem>(form, "ToolStripMenuItem_language");
                // opened again and closed by clicks, the menu still has one handler for a language
                ProjectTestKit.Click(settings.Owner, 1, settings.Bounds);
                ProjectTestKit.Click(settings.Owner, 1, settings.Bounds);
                // Opening the menu again must not add a second handler for the language list, or
                // one click would switch the language twice.
                Assert.Equal(1, Handlers(language, typeof(ToolStripDropDownItem), "DropDownItemClickedEvent"));
                ToolStripItem russian = language.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "russian");
                // The Russian item carries its flag as an image.
                Assert.NotNull(russian.Image);
                russian.PerformClick();
                Assert.Equal("создать новый", Get<ToolStripMenuItem>(form, "ToolStripMenuItem_newProject").Text);
                // The choice is written to the general config file, so it holds over a restart.
                Assert.Equal("russian", OP.getParameterFromGeneralConfigFile("language:"));
                Assert.NotNull(Lang.countryFLAG);
                // the shipped English file, with its blank flag, leads back
                language.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "english").PerformClick();
                Assert.Equal("create new", Get<ToolStripMenuItem>(form, "ToolStripMenuItem_newProject").Text);
            }
            finally
            {
                // The form's language and the stored parameter are both reset before the form
                // closes.
                Invoke(form, "SelectLanguage", "");
                OP.writeParameterToGeneralConfigFile("", "language:");
                Finish(form);
                DeleteProjects("i3lang");
                if (copied) File.Delete(installed);
            }
        }

        /// <summary>
        /// Each switch flips its flag, writes the new state to the config file as ON or OFF, and
        /// for tips also toggles the form's ToolTip.
        /// </summary>
        [Fact]
        public void SoundAndTipsSwitchAndAreKept()
        {
            FormBoard form = StartWith("i3switches", "");
            // The starting values are saved, so the asserts work whichever way the switches start
            // and the finally block can restore them.
            bool sound = Common.soundON;
            bool tips = Common.tooltipsON;
            try
            {
                Invoke(form, "ToolStripMenuItem_sound_Click", form, EventArgs.Empty);
                Assert.Equal(!sound, Common.soundON);
                // The stored text is the new state, so it is the opposite of the value saved at
                // the start.
                Assert.Equal(sound ? "OFF" : "ON", OP.getParameterFromGeneralConfigFile("soundON:"));
                Invoke(form, "ToolStripMenuItem_tips_Click", form, EventArgs.Empty);
                FormRunner.Pump(60);
                Assert.Equal(!tips, Get<ToolTip>(form, "toolTip1").Active);
                Assert.Equal(tips ? "OFF" : "ON", OP.getParameterFromGeneralConfigFile("tooltipsON:"));
            }
            finally
            {
                Common.soundON = sound;
                Common.tooltipsON = tips;
                Finish(form);
                DeleteProjects("i3switches");
            }
        }
    }
}
