/*
 * Drives FormBoard's project jobs end to end. Each test writes project files through
 * ProjectTestKit, starts the form on one of them, and fires private handlers by name through
 * Invoke or through simulated clicks and keys. It then checks the form's Project, the static
 * PROJECT.Elements and Devices, and the files on disk. Questions are answered by assigning
 * ProjectTestKit.AutoAnswer a function that returns a Reply, so one test can take the Cancel, No
 * and Yes paths of the same question in turn. Every test closes the form and deletes the project
 * names it used in a finally block, so a failed assertion leaves no files for the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using libR5;
using Xunit;
using static base5.Tests.ProjectTestKit;

namespace base5.Tests
{
    // The project jobs of the form: start, switch, new, clone, delete, save, rename, open from a
    // file, autosave and its restore, exit; and the project text they all rest on.
    public class ProjectTests
    {
        [Fact]
        public void StartReopensTheLastProject()
        {
            // StartWith takes a project name and its text. The assertions expect that text to be
            // loaded, with SampleText's three elements in key order, one windowElements row for
            // each, and board 0's first episode as written.
            FormBoard form = StartWith("i3start", SampleText);
            try
            {
                Assert.Equal("i3start", form.Project.Name);
                Assert.Equal(new[] { "V1", "K1", "R1" }, PROJECT.Elements.Keys);
                Assert.Equal("V1 = 1", PROJECT.Devices[0].Scenario.Episodes[0].Text);
                Assert.Equal(3, Get<DataGridView>(form, "windowElements").Rows.Count);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3start");
            }
        }

        // In creation mode only boards with a profile are shown, so the saved board has the shipped one.
        [Fact]
        public void StartReopensTheSavedBoard()
        {
            // Both replacements add a profile line after the number lines of boards 0 and 2, so
            // both boards stay listed in creation mode.
            string text = SampleText.Replace("number: 0\n", "number: 0\nprofile: R5-16\n").Replace("number: 2\n", "number: 2\nprofile: R5-16\n");
            WriteProject("i3board", text);
            // The general config entry under project: holds the project name and the board index
            // as text. The form started afterwards must reopen board 2, whose scenario has two
            // rows.
            OP.writeParametersListToGeneralConfigFile(new[] { "i3board", "2" }, "project:");
            FormBoard form = FormRunner.Start();
            try
            {
                Assert.Equal(2, form.SelectedDeviceIndex);
                Assert.Equal(2, Get<DataGridView>(form, "dgv_scenario").Rows.Count);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3board");
            }
        }

        [Fact]
        public void SwitchingProjectAsksToSaveAndCancelKeepsTheProject()
        {
            // The target project is written with empty text, so a switch that succeeds must leave
            // PROJECT.Elements empty.
            WriteProject("i3other", "");
            FormBoard form = StartWith("i3switch", SampleText);
            var asked = new List<string>();
            try
            {
                // RequestSave is set by hand so that switching asks a question. Cancel must leave
                // i3switch loaded.
                form.RequestSave = true;
                ProjectTestKit.AutoAnswer = text => { asked.Add(text); return Reply.Cancel; };
                PickProject(form, "i3other");
                Assert.Equal("i3switch", form.Project.Name);
                // No declines the save but lets the switch go ahead. By then asked holds one text
                // per question, two in all, and the newly loaded project has RequestSave cleared.
                ProjectTestKit.AutoAnswer = text => { asked.Add(text); return Reply.No; };
                PickProject(form, "i3other");
                Assert.Equal("i3other", form.Project.Name);
                Assert.Empty(PROJECT.Elements);
                Assert.Equal(2, asked.Count);
                Assert.False(form.RequestSave);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3switch", "i3other");
            }
        }

        [Fact]
        public void NewAndCloneSaveUnderFreeNames()
        {
            FormBoard form = StartWith("i3seed", SampleText);
            try
            {
                // Cloning i3seed gives i3seed1, because i3seed is taken. Its file is compared with
                // the text new PROJECT(SampleText) writes back, not with SampleText itself.
                Invoke(form, "ToolStripMenuItem_cloneProject_Click", form, EventArgs.Empty);
                Assert.Equal("i3seed1", form.Project.Name);
                Assert.Equal(new PROJECT(SampleText).Text, File.ReadAllText(ProjectFile("i3seed1"), Encoding.Default));
                Assert.Equal(3, PROJECT.Elements.Count);

                // The name list is taken before New so the new name can be shown to be one that
                // did not exist. The created project is deleted at once, so the finally block
                // needs no knowledge of its name.
                var before = OP.getProjectsNamesList();
                Invoke(form, "ProjectNew_DropDownItemClicked", form, EventArgs.Empty);
                string created = form.Project.Name;
                DeleteProjects(created);
                Assert.DoesNotContain(created, before);
                Assert.Empty(PROJECT.Elements);
                Assert.False(form.RequestSave);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3seed", "i3seed1");
            }
        }

        [Fact]
        public void DeleteKeepsACopyInTheArchive()
        {
            // the project the form falls back to, first in the list
            WriteProject("000i3", "");
            FormBoard form = StartWith("i3gone", SampleText);
            try
            {
                // No keeps the file. Yes removes it from the project folder, leaves an identical
                // copy under Work.FolderArchiveDeleted, and loads 000i3 in its place.
                ProjectTestKit.AutoAnswer = text => Reply.No;
                Invoke(form, "ProjectDelete_DropDownItemClicked", form, EventArgs.Empty);
                Assert.True(File.Exists(ProjectFile("i3gone")));
                ProjectTestKit.AutoAnswer = text => Reply.Yes;
                Invoke(form, "ProjectDelete_DropDownItemClicked", form, EventArgs.Empty);
                Assert.False(File.Exists(ProjectFile("i3gone")));
                Assert.Equal(SampleText, File.ReadAllText(Work.FolderArchiveDeleted + "i3gone" + PROJECT.fileExtention_project, Encoding.Default));
                Assert.Equal("000i3", form.Project.Name);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3gone", "000i3");
            }
        }

        [Fact]
        public void DroppedProjectReplacesOneOfItsNameWhoseArchiveIsTaken()
        {
            // The dropped file lies outside the project folder but has the name of an existing
            // project, i27drop. The archive already holds a file of that name, with the text
            // older.
            string outside = Path.Combine(Path.GetTempPath(), "i27drop" + PROJECT.fileExtention_project);
            File.WriteAllText(outside, SampleText, Encoding.Default);
            WriteProject("i27drop", "old");
            File.WriteAllText(Work.FolderArchiveDeleted + "i27drop" + PROJECT.fileExtention_project, "older", Encoding.Default);
            FormBoard form = StartWith("i27start", "");
            try
            {
                // Every question is answered Yes. Afterwards the project file holds the dropped
                // SampleText, and the archive holds the replaced text old, so the earlier older
                // copy is gone.
                ProjectTestKit.AutoAnswer = text => Reply.Yes;
                var files = new DataObject(DataFormats.FileDrop, new[] { outside });
                Invoke(form, "FormBoard_DragDrop", form, new DragEventArgs(files, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(SampleText, File.ReadAllText(ProjectFile("i27drop"), Encoding.Default));
                Assert.Equal("old", File.ReadAllText(Work.FolderArchiveDeleted + "i27drop" + PROJECT.fileExtention_project, Encoding.Default));
            }
            finally
            {
                Finish(form);
                DeleteProjects("i27drop", "i27start");
                File.Delete(outside);
            }
        }

        [Fact]
        public void SaveWritesTheProjectAndClosingAsksFirst()
        {
            FormBoard form = StartWith("i3save", "");
            try
            {
                // Adding an element sets RequestSave. The save item clears it and writes a brief:
                // V1 line into the file.
                Invoke(form, "button_addElement_Click", form, EventArgs.Empty);
                Assert.True(form.RequestSave);
                Invoke(form, "toolStripMenuItem_saveRequest_Click", form, EventArgs.Empty);
                Assert.False(form.RequestSave);
                Assert.Contains("brief: V1\n", File.ReadAllText(ProjectFile("i3save"), Encoding.Default));

                Invoke(form, "button_addElement_Click", form, EventArgs.Empty);
                // After a second element is added, Cancel on the closing question keeps the window
                // visible. Yes through the exit item hides it, saves both elements, and records
                // the project with board 0 in the general config.
                ProjectTestKit.AutoAnswer = text => Reply.Cancel;
                form.Close();
                Assert.True(form.Visible);
                ProjectTestKit.AutoAnswer = text => Reply.Yes;
                Invoke(form, "ToolStripMenuItem_exit_Click", form, EventArgs.Empty);
                Assert.False(form.Visible);
                // Splitting on the element marker gives one more piece than there are markers,
                // hence the minus one. The file is passed through PROJECT first, so the count is
                // taken from its regenerated text.
                Assert.Equal(2, new PROJECT(File.ReadAllText(ProjectFile("i3save"), Encoding.Default)).Text.Split(new[] { "<#element#>" }, StringSplitOptions.None).Length - 1);
                Assert.Equal(new[] { "i3save", "0" }, OP.getParametersListFromGeneralConfigFile("project:"));
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3save");
            }
        }

        [Fact]
        public void RenameMovesTheFileAndRefusesEmptyOrTakenNames()
        {
            WriteProject("i3taken", "");
            FormBoard form = StartWith("i3name", SampleText);
            var box = Get<ToolStripTextBox>(form, "toolStripTextBox_rename");
            // Each rename goes the way a user would: it opens the project-name menu and its rename
            // submenu, clicks into the box, sets the text and presses Return.
            Action<string> rename = name =>
            {
                Get<ToolStripMenuItem>(form, "toolStripMenuItem_Pname").ShowDropDown();
                Get<ToolStripMenuItem>(form, "ToolStripMenuItem_rename").ShowDropDown();
                Click(box.Control);
                box.Text = name;
                Type(form, "\r");
            };
            try
            {
                // The empty name and the taken i3taken are both refused, so the name stays i3name.
                // A free name moves the file: no i3name file is left, and i3renamed holds the same
                // text.
                rename("");
                rename("i3taken");
                Assert.Equal("i3name", form.Project.Name);
                rename("i3renamed");
                Assert.Equal("i3renamed", form.Project.Name);
                Assert.False(File.Exists(ProjectFile("i3name")));
                Assert.Equal(SampleText, File.ReadAllText(ProjectFile("i3renamed"), Encoding.Default));
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3name", "i3taken", "i3renamed");
            }
        }

        // The window's close disposes the two text boxes of the menus once they have been shown: Mono's
        // menu items leave their drop-downs undisposed, and a box left to its finalizer ended the program
        // with a fatal exception.
        [Fact]
        public void ClosingDisposesTheShownRenameAndTemplateBoxes()
        {
            FormBoard form = StartWith("i3close", SampleText);
            // Both boxes are fetched before the window closes, so their IsDisposed can still be
            // read after Finish.
            var rename = Get<ToolStripTextBox>(form, "toolStripTextBox_rename");
            var template = Get<ToolStripTextBox>(form, "templateTextBox");
            try
            {
                // The rename box is shown through its two menus. The template box is shown through
                // the menu that a right click on selected row 0 opens. The test asserts that both
                // controls are created, so the disposal checked afterwards concerns shown boxes.
                Get<ToolStripMenuItem>(form, "toolStripMenuItem_Pname").ShowDropDown();
                Get<ToolStripMenuItem>(form, "ToolStripMenuItem_rename").ShowDropDown();
                Click(rename.Control);
                var grid = Get<DataGridView>(form, "dgv_scenario");
                grid.Rows[0].Selected = true;
                FormRunner.MouseAt(grid, -1, 0, MouseButtons.Right);
                ((ToolStripMenuItem)template.OwnerItem).ShowDropDown();
                Click(template.Control);
                Assert.True(rename.Control.Created && template.Control.Created);
                Get<ToolStripMenuItem>(form, "toolStripMenuItem_Pname").DropDown.Close();
                ((ToolStripDropDown)template.Tag).Close();
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3close");
            }
            // Checked only after the finally block, once Finish has closed the window.
            Assert.True(rename.IsDisposed);
            Assert.True(template.IsDisposed);
        }

        [Fact]
        public void OpenFromAnyFileAsksBeforeOverwriting()
        {
            // The outside file has the current project's name, i3open, so opening it would replace
            // that project. This is the case the question is asked for.
            string outside = Path.Combine(Path.GetTempPath(), "i3open" + PROJECT.fileExtention_project);
            File.WriteAllText(outside, SampleText, Encoding.Default);
            FormBoard form = StartWith("i3open", "");
            try
            {
                // No leaves the empty project in place. Yes loads the three elements but keeps the
                // name i3open.
                ProjectTestKit.AutoAnswer = text => Reply.No;
                OpenWithDialog(form, outside);
                Assert.Empty(PROJECT.Elements);
                ProjectTestKit.AutoAnswer = text => Reply.Yes;
                OpenWithDialog(form, outside);
                Assert.Equal("i3open", form.Project.Name);
                Assert.Equal(3, PROJECT.Elements.Count);
                // the project file is not yet overwritten, so a save is asked for
                Assert.True(form.RequestSave);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3open");
                File.Delete(outside);
            }
        }

        // Runs the "location" item; the file dialog is answered with the path once it is open.
        static void OpenWithDialog(FormBoard form, string path)
        {
            // late enough for the dialog to have listed its folder (a thread of its own)
            var timer = new Timer { Interval = 1500 };
            // The timer starts before the handler runs, and its tick answers the dialog that the
            // handler opens. Any visible form other than the board counts as that dialog.
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f == form || !f.Visible) continue;
                    // Stopped before answering, so a later tick cannot answer a second time.
                    timer.Stop();
                    AnswerFileDialog(f, path);
                    return;
                }
            };
            timer.Start();
            Invoke(form, "ToolStripMenuItem_openFile_Click", form, EventArgs.Empty);
            // Disposed once the handler has returned. Pump then runs the message loop briefly so
            // the form can handle what the dialog left behind.
            timer.Dispose();
            FormRunner.Pump(50);
        }

        // Mono's file dialog: the file name goes into its name box, then its open button is pressed.
        static void AnswerFileDialog(Form dialog, string path)
        {
            // Every visible, enabled, editable combo box gets the path. Then the first visible
            // button that is the dialog's AcceptButton is clicked, and the search stops there.
            foreach (Control c in AllControls(dialog))
                if (c is ComboBox && c.Visible && c.Enabled && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                    c.Text = path;
            foreach (Control c in AllControls(dialog))
                if (c is Button && c.Visible && c == dialog.AcceptButton)
                {
                    ((Button)c).PerformClick();
                    return;
                }
        }

        /// <summary>
        /// Walks the tree depth first, each control before its children, so controls nested in
        /// panels of the dialog are reached too.
        /// </summary>
        static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c)) yield return d;
            }
        }

        [Fact]
        public void AutosaveIsListedAndRestoredUnderTheProjectName()
        {
            // The autosave timer's handler is called directly to autosave i3auto. Another project
            // is then loaded, so the restore has something to replace.
            WriteProject("i3auto2", "");
            FormBoard form = StartWith("i3auto", SampleText);
            try
            {
                Invoke(form, "timer_autoSave_Tick", form, EventArgs.Empty);
                PickProject(form, "i3auto2");
                var pname = Get<ToolStripMenuItem>(form, "toolStripMenuItem_Pname");
                // The DropDownOpening handler fills the autosaved submenu. The entry whose text is
                // i3auto is picked, and its click handler is called with it.
                Invoke(form, "toolStripMenuItem_Pname_DropDownOpening", pname, EventArgs.Empty);
                var autosaved = Get<ToolStripMenuItem>(form, "ToolStripMenuItem_autosaved");
                ToolStripItem item = null;
                foreach (ToolStripItem i in autosaved.DropDownItems) if (i.Text == "i3auto") item = i;
                Invoke(form, "ToolStripMenuItem_autosaved_DropDownItemClicked", autosaved, new ToolStripItemClickedEventArgs(item));
                // The restore brings back the name, the three elements, and the name in
                // CurrentChrone.projectPack, and leaves RequestSave clear.
                Assert.Equal("i3auto", form.Project.Name);
                Assert.Equal(3, PROJECT.Elements.Count);
                Assert.Equal("i3auto", form.CurrentChrone.projectPack.name);
                Assert.False(form.RequestSave);
            }
            finally
            {
                Finish(form);
                DeleteProjects("i3auto", "i3auto2");
            }
        }
    }
}
