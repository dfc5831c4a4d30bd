using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public class SENSOR
    {
        public string Text { get; set; }
        public Image Icon { get; set; }
        public string UnitText { get; set; }
        public SensorType Type { get; set; }
        public List<SensorPoint> Points { get; set; }
        public static string extention { get; set; }
        public static List<Bitmap> Icons { get; set; }
        public static List<Bitmap> Circuits { get; set; }
        public static List<string> unitsText { get; set; }
        public static SENSOR ReadFileCeateSensor(string name) { throw new NotImplementedException(); }
        public static SensorType CircleSensorType(SensorType t) { throw new NotImplementedException(); }
    }
}
