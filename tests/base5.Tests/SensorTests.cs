/*
 * Tests the sensor side of the board form: choosing a library sensor for an analog input, the
 * sensor editor's point table, save, revert, clone and delete, how a flat curve is drawn, and how
 * a sensor file is parsed. Each test opens a form through PortProject and reaches its private
 * controls and handlers by name through FormRunner. The tests rely on the shipped thermistor
 * sensor being in the library. Every sensor file a test writes is deleted in its finally block, so
 * the shared library folder is left as it was found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using libR5;
using Xunit;

namespace base5.Tests
{
    public class SensorTests
    {
        /// <summary>
        /// Name of the library sensor the tests open and choose; its file is read, never changed.
        /// </summary>
        const string Shipped = "thermistor";

        /// <summary>
        /// Builds the full path of a library sensor file, as library folder + name +
        /// SENSOR.extention, so a test can check that the file exists or delete it.
        /// </summary>
        static string SensorFile(string name) => Work.FolderSensorsLibrary + name + SENSOR.extention;

        /// <summary>
        /// Reads the point table back as one [X, Y] pair per row, in the grid's row order. The cell
        /// values are cast to string, so the asserts compare the text the grid holds.
        /// </summary>
        static string[][] Points(FormBoard form)
        {
            DataGridView table = FormRunner.Field<DataGridView>(form, "PointsTable");
            return table.Rows.Cast<DataGridViewRow>().Select(r => new[] { (string)r.Cells["X"].Value, (string)r.Cells["Y"].Value }).ToArray();
        }

        /// <summary>
        /// Writes a new X into one row and then calls the end-of-edit handler itself, as the grid
        /// does when an edit is committed; the sorting and duplicate checks run in that handler.
        /// The Pump(50) comes before the caller reads the grid back.
        /// </summary>
        static void EditX(FormBoard form, int row, string x)
        {
            DataGridView table = FormRunner.Field<DataGridView>(form, "PointsTable");
            table.Rows[row].Cells["X"].Value = x;
            FormRunner.Call(form, "pointsList_CellEndEdit", table, new DataGridViewCellEventArgs(table.Columns["X"].Index, row));
            FormRunner.Pump(50);
        }

        // The sensor editor opened on the analog input's sensor, as a right click on its button does.
        static void OpenEditor(FormBoard form)
        {
            // The editor works on the element named in adjustedPortElementName, so this is set
            // before the element's sensor.
            form.adjustedPortElementName = "ADC1";
            PROJECT.Elements["ADC1"].sensorName = Shipped;
            // A right mouse button is what opens the editor here rather than the library menu.
            FormRunner.Call(form, "button_sensor_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
        }

        /// <summary>
        /// Picks the thermistor for port AI1 and checks that it lands on element ADC1, on the
        /// button's text and in the project.
        /// </summary>
        [Fact]
        public void SensorChosenForAnalogInputFromThePortsMap()
        {
            FormBoard form = PortProject.Open();
            try
            {
                PortProject.OpenPortsMap(form);
                PortProject.SelectPort(form, "AI1");
                Button button = FormRunner.Field<Button>(form, "button_sensor");
                Assert.True(button.Visible);
                // The library menu must offer the shipped sensor before the test clicks it.
                var library = (List<ToolStripItem>)FormRunner.Call(form, "CreateSensorsItemsMenuListFromLibrary", true);
                Assert.Contains(Shipped, library.Select(i => i.Text));

                // Cleared first, so the later assert proves that the click itself asked for a
                // save.
                form.RequestSave = false;
                FormRunner.Call(form, "selectSensorFromLibrary_ItemClicked", null, PortProject.Clicked(Shipped, null));
                Assert.Equal(Shipped, PROJECT.Elements["ADC1"].sensorName);
                Assert.Equal(Shipped, button.Text);
                Assert.True(form.RequestSave);
                // Rebuilding the project from its own text checks that the choice was written into
                // that text and not only into the element in memory.
                new PROJECT(form.Project.Text);
                Assert.Equal(Shipped, PROJECT.Elements["ADC1"].sensorName);
            }
            finally { PortProject.Close(form); }
        }

        /// <summary>
        /// Walks through the editor's whole life cycle on one form; each step starts from the state
        /// the previous step left.
        /// </summary>
        [Fact]
        public void SensorEditorNewEditUnitSaveRevertCloneDelete()
        {
            FormBoard form = PortProject.Open();
            // Collects the name of every sensor this test creates, so the finally block can delete
            // their files even when an assert fails halfway.
            List<string> made = new List<string>();
            try
            {
                OpenEditor(form);
                EditBox name = FormRunner.Field<EditBox>(form, "editBox_sensorName");
                DataGridView table = FormRunner.Field<DataGridView>(form, "PointsTable");
                Assert.Equal(Shipped, name.Text);
                Assert.Equal(5, table.Rows.Count);
                // The thermistor's first point is 697 Ohm against 100.
                Assert.Equal(new[] { "697", "100" }, Points(form)[0]);
                Assert.Equal("Ohm", table.Columns["X"].HeaderText);

                // a new sensor: two points added, edited, kept sorted, a duplicate dropped
                FormRunner.Call(form, "newSensor_Click", null, EventArgs.Empty);
                // Recorded straight away, before anything can fail, so cleanup always knows the
                // new sensor.
                made.Add(name.Text);
                Assert.Equal(0, table.Rows.Count);
                FormRunner.Call(form, "addPoints_MouseDown", null, null);
                FormRunner.Call(form, "addPoints_MouseDown", null, null);
                // Two adds on an empty table give (0, 0) and then (1, 0.1).
                Assert.Equal(new[] { new[] { "0", "0" }, new[] { "1", "0.1" } }, Points(form));
                EditX(form, 0, "5");
                // Row 0 set to X = 5 makes the table (5, 0), (1, 0.1); it is kept sorted by X, so
                // (1, 0.1) moves to the top.
                Assert.Equal(new[] { new[] { "1", "0.1" }, new[] { "5", "0" } }, Points(form));
                EditX(form, 1, "1");
                // Row 1 (X = 5) set to X = 1 gives it the same X as row 0, so the edited row is
                // removed and the older (1, 0.1) stays.
                Assert.Equal(new[] { new[] { "1", "0.1" } }, Points(form));
                FormRunner.Call(form, "addPoints_MouseDown", null, null);
                Assert.Equal(2, table.Rows.Count);

                // unit, curve, save
                FormRunner.Call(form, "button_units_Click", null, EventArgs.Empty);
                // After the unit button the X header still reads Ohm, and the file saved below has
                // the resistance type.
                Assert.Equal("Ohm", table.Columns["X"].HeaderText);
                FormRunner.Call(form, "DrawSensor");
                Assert.NotNull(FormRunner.Field<PictureBox>(form, "pictureBox_sensor").Image);
                FormRunner.Call(form, "button_sensorSave_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                SENSOR saved = SENSOR.ReadFileCreateSensor(made[0]);
                Assert.Equal(SensorType.resistance, saved.Type);
                // The point added after X = 1 was saved with input 2.
                Assert.Equal(new[] { 1, 2 }, saved.Points.Select(p => p.Input));

                // revert drops an unsaved edit
                EditX(form, 0, "7");
                // A right click on the save button reloads the sensor as saved, so the unsaved X =
                // 7 goes back to 1.
                FormRunner.Call(form, "button_sensorSave_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                Assert.Equal("1", Points(form)[0][0]);

                // clone, save it, delete it: the editor goes back to the first library sensor
                FormRunner.Call(form, "cloneSensor_Click", null, EventArgs.Empty);
                made.Add(name.Text);
                // A clone must get a new name, or saving it would overwrite the first sensor's
                // file.
                Assert.NotEqual(made[0], made[1]);
                FormRunner.Call(form, "button_sensorSave_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(File.Exists(SensorFile(made[1])));
                FormRunner.Call(form, "deleteSensor_Click", null, EventArgs.Empty);
                Assert.False(File.Exists(SensorFile(made[1])));
                // After the delete, the editor shows the first name in the library's file list.
                Assert.Equal(OP.getFileslist(Work.FolderSensorsLibrary, SENSOR.extention)[0], name.Text);
            }
            finally
            {
                // File.Delete does not throw for a missing file, so the clone that the test
                // already deleted needs no special case.
                foreach (string s in made) File.Delete(SensorFile(s));
                PortProject.Close(form);
            }
        }

        // An X typed with Return into the next point's X: the grid moves on to the next row first,
        // then the duplicate goes (the grid entered a row gone under it and threw).
        [Fact]
        public void PointTypedIntoADuplicateWithReturn()
        {
            FormBoard form = PortProject.Open();
            try
            {
                OpenEditor(form);
                FormRunner.Call(form, "newSensor_Click", null, EventArgs.Empty);
                FormRunner.Call(form, "addPoints_MouseDown", null, null);
                FormRunner.Call(form, "addPoints_MouseDown", null, null);
                DataGridView table = FormRunner.Field<DataGridView>(form, "PointsTable");
                // The X cell of row 0 is clicked twice, the second click starting the edit; the
                // typed "1" then matches row 1's X.
                System.Drawing.Rectangle x0 = table.GetCellDisplayRectangle(table.Columns["X"].Index, 0, false);
                ProjectTestKit.Click(table, 1, x0);
                ProjectTestKit.Click(table, 1, x0);
                ProjectTestKit.Type(form, "1\r");
                FormRunner.Pump(50);
                // Only one X of 1 may remain, and reaching this assert means the grid did not
                // throw.
                Assert.Equal(new[] { "1" }, Points(form).Select(p => p[0]));
            }
            finally { PortProject.Close(form); }
        }

        // All values equal: the curve lies along the top of the drawing's margin, not above it.
        [Fact]
        public void FlatCurveDrawnInsideTheMargin()
        {
            FormBoard form = PortProject.Open();
            string path = SensorFile("i25flat");
            try
            {
                // Two points with the same value, 5, give a curve with no vertical range.
                File.WriteAllText(path, "[Ohm]\r\n100;5\r\n200;5\r\n");
                OpenEditor(form);
                FormRunner.Call(form, "LoadSensorFromLibrary", "i25flat");
                FormRunner.Call(form, "DrawSensor");
                // the line between the two points runs along the top of the margin, 12 pixels down
                var curve = (System.Drawing.Bitmap)FormRunner.Field<PictureBox>(form, "pictureBox_sensor").Image;
                // The pixel at mid-width on row 12 must be white.
                Assert.Equal(System.Drawing.Color.White.ToArgb(), curve.GetPixel(curve.Width / 2, 12).ToArgb());
            }
            finally
            {
                File.Delete(path);
                PortProject.Close(form);
            }
        }

        /// <summary>
        /// Parses a sensor file without opening a form, so the data folders are set up first.
        /// </summary>
        [Fact]
        public void SensorFileFormat()
        {
            PortProject.UseDataBesideTests();
            string path = SensorFile("i6format");
            try
            {
                // The header names the unit; each point line is input;value, and a line that is
                // not a point is in the middle.
                File.WriteAllText(path, "[uA]\r\n4000;-40\r\nno point\r\n20000;12.5\r\n");
                SENSOR s = SENSOR.ReadFileCreateSensor("i6format");
                // The uA unit makes the sensor a current sensor.
                Assert.Equal(SensorType.current, s.Type);
                Assert.Equal("uA", s.UnitText);
                Assert.Equal(new[] { 4000, 20000 }, s.Points.Select(p => p.Input));
                // Values are stored in tenths: -40 becomes -400 and 12.5 becomes 125.
                Assert.Equal(new[] { -400, 125 }, s.Points.Select(p => p.Value));
                // The sensor's text is rebuilt from the parsed points, so the bad line is gone
                // from it.
                Assert.Equal("[uA]\r\n4000;-40\r\n20000;12.5\r\n", s.Text);

                File.WriteAllText(path, "[kg]\r\n1;1\r\n");
                // A unit the parser does not know, kg here, gives the voltage type.
                Assert.Equal(SensorType.voltage, SENSOR.ReadFileCreateSensor("i6format").Type);
            }
            finally { File.Delete(path); }
        }
    }
}
