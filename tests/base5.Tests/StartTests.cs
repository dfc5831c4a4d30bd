/*
 * Checks the board form's first start and its closing. The first test empties the project folder
 * and the config file, then starts the form with every question answered No and recorded. It
 * checks that no question was asked, that a project named "project" was written and reads back to
 * the same text, and that the config names it. The second test checks that closing a started form
 * leaves it disposed.
 */
using System.Collections.Generic;
using System.IO;
using libR5;
using Xunit;

// one collection: the tests share the form's static project and its work folders
[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly, DisableTestParallelization = true)]

namespace base5.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartCreatesProjectAndConfigAndClosesWithoutQuestion()
        {
            // The work folder is the test host's startup folder, so the projects folder and
            // config.txt below live there.
            Work.directory_place = System.Windows.Forms.Application.StartupPath;
            string config = Path.Combine(Work.directory_place, "config.txt");
            // Removing the projects folder and the config makes this a first start: the form has
            // no project to open and must create one.
            if (Directory.Exists(Work.FolderPROJECTS)) Directory.Delete(Work.FolderPROJECTS, true);
            if (File.Exists(config)) File.Delete(config);

            List<string> asked = new List<string>();
            // Every question the form asks is recorded and answered No; the Assert.Empty below
            // proves that a first start asks none.
            ProjectTestKit.AutoAnswer = text => { asked.Add(text); return Reply.No; };
            try
            {
                FormBoard form = FormRunner.Start();
                FormRunner.Pump(500);   // the 20 ms status loop runs
                Assert.True(form.Visible);
                Assert.Equal("project", form.Project.Name);
                form.Close();
                FormRunner.Pump(100);
            }
            finally
            {
                // Reset in finally so that a failing assertion does not leave the automatic answer
                // set for the next test.
                ProjectTestKit.AutoAnswer = null;
            }
            Assert.Empty(asked);
            string file = Work.FolderPROJECTS + "project" + PROJECT.fileExtention_project;
            Assert.True(File.Exists(file));
            // Parsing the saved text into a PROJECT and writing it out again must give exactly the
            // file's text.
            Assert.Equal(File.ReadAllText(file), new PROJECT(File.ReadAllText(file)).Text);
            Assert.Equal(8, PROJECT.Devices.Length);
            Assert.Contains("project: project", File.ReadAllText(config));
        }

        [Fact]
        public void ClosingTheWindowDisposesItWithoutError()
        {
            FormBoard form = ProjectTestKit.StartWith("i15close", ProjectTestKit.SampleText);
            // an error while the grids are disposed stops the disposing
            form.Close();
            // The project files are deleted before the assertion, so they are removed even when
            // the assertion fails.
            ProjectTestKit.DeleteProjects("i15close");
            Assert.True(form.IsDisposed);
        }
    }
}
