using System.Drawing;

namespace libR5
{
    // a lamp colour of the embedded screen, with its name for the menus
    public class RGB
    {
        public RGB(Color color, string name)
        {
            this.color = color;
            this.name = name;
        }
        public Color color { get; }
        public string name { get; }
    }
}
