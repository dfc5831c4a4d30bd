using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public static class Sound
    {
        public static void Camera() { throw new NotImplementedException(); }
        public static void Error2() { throw new NotImplementedException(); }
        public static void Fail() { throw new NotImplementedException(); }
        public static void Ok() { throw new NotImplementedException(); }
        public static void Pik1() { throw new NotImplementedException(); }
        public static void Pik2() { throw new NotImplementedException(); }
        public static void Pop() { throw new NotImplementedException(); }
        public static void puk1() { throw new NotImplementedException(); }
        public static void Switch2() { throw new NotImplementedException(); }
    }
}
