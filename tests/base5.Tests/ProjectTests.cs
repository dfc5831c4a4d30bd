using System;
using System.IO;
using System.Windows.Forms;
using libR5;
using Xunit;

namespace base5.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void Smoke()
        {
            var form = FormRunner.Start();
            File.WriteAllText("/tmp/i3/smoke.txt", Application.StartupPath + "\n" + Work.FolderPROJECTS + "\n" + form.Project.Name + "\n" + string.Join(",", Directory.GetFiles(Work.FolderLanguage)));
            form.Close();
        }
    }
}
