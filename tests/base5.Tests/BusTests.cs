using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using libR5;
using Xunit;

namespace base5.Tests
{
    // The boards on the serial bus, against the stand-in board (stubs/bus/bus.sh, started by CI
    // with boards 1 and 2 and the shipped hardware profile): realisation mode connects and
    // scans, the scan-cell menu, clocks, writing and reading programs, observation; then the
    // framing and CONNECTION's error paths.
    [Collection("FormBoard")]
    public class BusTests
    {
        const string project = "i7bus";
        const string projectText =
            "<#device#>\nnumber: 1\nscenario:\nV1 = 1\n#>\n" +
            "<#element#>\nbrief: V1\nkind: variable\ndevice: 1\ncomment: speed\n#>\n" +
            "<#element#>\nbrief: V2\nkind: variable\ndevice: 1\ncomment: level\n#>\n";

        [Fact]
        public void RealisationModeConnectsAndScansTheBoards()
        {
            FormBoard form = StartRealisation();
            try
            {
                Assert.Equal("115200", Get<Label>(form, "label_baudrate").Text);
                foreach (int n in new[] { 1, 2 })
                {
                    ScanedData s = PROJECT.Devices[n].scanedData;
                    Assert.True(s.profile.SuccessfullyCreatedFromCode);
                    Assert.NotEqual("", s.profile.extractedName);
                    Assert.Matches(@"^\d\d:\d\d:\d\d \d\d\.\d\d\.\d\d$", s.declaration.Time);
                }
                Assert.Equal("", PROJECT.Devices[0].scanedData.profile.extractedName);
                Assert.False(PROJECT.Devices[3].scanedData.profile.SuccessfullyCreatedFromCode);
                Shot(form, "scan");
            }
            finally
            {
                Finish(form);
            }
        }

        #region helpers
        // Starts the form on this test's project and switches to realisation mode, as the user
        // does; returns once boards 1 and 2 have been scanned.
        static FormBoard StartRealisation()
        {
            File.WriteAllText(Work.FolderPROJECTS + project + PROJECT.fileExtention_project, projectText, Encoding.Default);
            OP.writeParametersListToGeneralConfigFile(new[] { project, "1" }, "project:");
            FormBoard form = FormRunner.Start();
            FormRunner.Call(form, "SelectDmode", Get<ToolStripMenuItem>(form, "toolStripMenuItem_programing"));
            Until(() => form.COM.Opened && Scanned(1) && Scanned(2), 5000);
            return form;
        }

        static bool Scanned(int n)
        {
            return PROJECT.Devices[n].scanedData.profile.SuccessfullyCreatedFromCode;
        }

        static void Until(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end) FormRunner.Pump(20);
        }

        static void Finish(FormBoard form)
        {
            mWindow.AutoAnswer = text => Reply.No;
            FormRunner.Call(form, "SelectDmode", Get<ToolStripMenuItem>(form, "toolStripMenuItem_design"));
            if (form.Visible) form.Close();
            mWindow.AutoAnswer = null;
            foreach (FieldInfo f in typeof(FormBoard).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (f.FieldType == typeof(Timer)) ((Timer)f.GetValue(form)).Stop();
            form.COM.Disconnect();
            FormRunner.Pump(50);
            foreach (string path in new[] { Work.FolderPROJECTS + project + PROJECT.fileExtention_project,
                Work.FolderArchiveDeleted + project + PROJECT.fileExtention_project,
                Work.FolderArchiveDeleted + PROJECT.autoSaveSign + project + PROJECT.fileExtention_project })
                if (File.Exists(path)) File.Delete(path);
        }

        static void Shot(Form form, string name)
        {
            string dir = Environment.GetEnvironmentVariable("BUS_SHOTS");
            if (string.IsNullOrEmpty(dir)) return;
            using (var b = new Bitmap(form.Width, form.Height))
            {
                using (Graphics g = Graphics.FromImage(b)) g.CopyFromScreen(form.Location, Point.Empty, form.Size);
                b.Save(Path.Combine(dir, name + ".png"), ImageFormat.Png);
            }
        }

        static T Get<T>(object target, string name)
        {
            return FormRunner.Field<T>(target, name);
        }
        #endregion
    }
}
