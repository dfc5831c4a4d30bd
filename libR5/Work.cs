using System.IO;
using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// The work folders. Each folder name ends with a separator, so callers write
    /// Folder + name + extension. All of them lie under directory_place.
    /// </summary>
    public static class Work
    {
        public static string directory_place { get; set; } = Application.StartupPath;

        public static string FolderPROJECTS => Folder("projects");
        public static string FolderArchiveDeleted => Folder("archive");
        public static string FolderLanguage => Folder("language");
        public static string FolderSensorsLibrary => Folder("sensors");
        public static string FolderTemplates => Folder("templates");
        public static string FolderHardware => Folder("hardware");

        static string Folder(string name)
        {
            return Path.Combine(directory_place, name) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Creates the work folders that do not exist yet; existing ones are left as they are.
        /// </summary>
        public static void createWorkDirectoriesIfNecessary()
        {
            string[] folders = { FolderPROJECTS, FolderArchiveDeleted, FolderLanguage, FolderSensorsLibrary, FolderTemplates, FolderHardware };
            foreach (string f in folders)
                Directory.CreateDirectory(f);
        }
    }
}
