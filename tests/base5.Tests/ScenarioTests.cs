using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using libR5;

namespace base5.Tests
{
    public class ScenarioTests
    {
        [Fact]
        public void Shot()
        {
            Application.ThreadException += (s, e) => System.IO.File.AppendAllText("/tmp/i4/exc.txt", e.Exception.ToString() + "\n");
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            var form = FormRunner.Start();
            form.Width = 1300; form.Height = 800;
            FormRunner.Pump(1000);
            var bmp = new Bitmap(form.Width, form.Height);
            form.DrawToBitmap(bmp, new Rectangle(0, 0, form.Width, form.Height));
            bmp.Save("/tmp/i4/shot.png");
            form.Close();
        }
    }
}
