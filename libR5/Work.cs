using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using USBconsole;

namespace libR5
{
    public static class Work
    {
        public static string directory_place { get; set; }
        public static string FolderPROJECTS { get; set; }
        public static string FolderArchiveDeleted { get; set; }
        public static string FolderLanguage { get; set; }
        public static string FolderSensorsLibrary { get; set; }
        public static string FolderTemplates { get; set; }
        public static string FolderHardware { get; set; }
        public static void createWorkDirectoriesIfNecessary() { throw new NotImplementedException(); }
    }
}
