using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace libR5
{
    /// <summary>
    /// A sensor of the library: the curve that turns an analog input reading into a value. Its
    /// file, Work.FolderSensorsLibrary + name + extention, holds the unit of the input in square
    /// brackets (the first ';'-separated field, one of unitsText), then one point a line,
    /// "input;value" with the value as decimal text:
    ///   [Ohm]
    ///   697;100
    ///   10000;25
    /// </summary>
    public class SENSOR
    {
        private const char separator = ';';

        /// <summary>
        /// A voltage sensor with no points.
        /// </summary>
        public SENSOR()
        {
            Points = new List<SensorPoint>();
        }
        /// <summary>
        /// The file text of the sensor.
        /// </summary>
        public string Text
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append('[').Append(UnitText).Append("]\r\n");
                foreach (SensorPoint p in Points)
                    sb.Append(p.Input).Append(separator).Append(Common.StringFromDecimal((decimal)p.Value / 10)).Append("\r\n");
                return sb.ToString();
            }
        }
        /// <summary>
        /// The icon of the sensor type, from Icons (filled by the form).
        /// </summary>
        public Image Icon => Icons[(int)Type];
        /// <summary>
        /// The unit of the input readings.
        /// </summary>
        public string UnitText => unitsText[(int)Type];
        public SensorType Type { get; set; }
        public List<SensorPoint> Points { get; set; }
        public static string extention { get; } = ".sns";
        /// <summary>
        /// The icons of the sensor types, in SensorType order.
        /// </summary>
        public static List<Bitmap> Icons { get; set; }
        /// <summary>
        /// The wiring pictures of an analog input.
        /// </summary>
        public static List<Bitmap> Circuits { get; set; }
        /// <summary>
        /// The input unit of each sensor type, in SensorType order.
        /// </summary>
        public static List<string> unitsText { get; } = new List<string> { "mV", "Ohm", "uA" };

        /// <summary>
        /// The sensor of the library file of that name; a missing file gives a new sensor with no
        /// points. A unit not in unitsText leaves the type at voltage; lines that are no point are
        /// skipped.
        /// </summary>
        public static SENSOR ReadFileCreateSensor(string name)
        {
            var sensor = new SENSOR();
            string path = Work.FolderSensorsLibrary + name + extention;
            if (!File.Exists(path)) return sensor;
            string text = File.ReadAllText(path, Encoding.Default);
            string unit = Syntax.GetValueFromSquareBrackets(text).Split(separator)[0];
            int type = unitsText.IndexOf(unit);
            if (type != -1) sensor.Type = (SensorType)type;
            int end = text.IndexOf(']');
            foreach (string raw in text.Substring(end + 1).Split('\n'))
            {
                string[] fields = raw.Split(separator);
                if (fields.Length != 2) continue;
                sensor.Points.Add(new SensorPoint(fields[0], fields[1]));
            }
            return sensor;
        }

        /// <summary>
        /// The next sensor type, after the last the first.
        /// </summary>
        public static SensorType CircleSensorType(SensorType t)
        {
            return (SensorType)(((int)t + 1) % Enum.GetValues(typeof(SensorType)).Length);
        }
    }
}
