using System.Drawing;

namespace libR5
{
    /// <summary>
    /// How an element kind is shown: its name in the current language and its icon.
    /// </summary>
    public class Elook
    {
        public Elook(string text, Image icon)
        {
            this.text = text;
            this.icon = icon;
        }
        public string text { get; set; }
        public Image icon { get; set; }
    }
}
