namespace libR5
{
    /// <summary>
    /// A project as a name and its text: a history snapshot, or a project read back from a
    /// board. The name is not part of the text; on disk it is the file name.
    /// </summary>
    public class ProjectFull
    {
        public ProjectFull(string name, string text)
        {
            this.name = name;
            this.text = text;
        }
        public string name { get; set; }
        public string text { get; set; }
    }
}
