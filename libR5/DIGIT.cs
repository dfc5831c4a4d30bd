using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// One seven-segment digit of an embedded screen (84x118). The panel fills the control and
    /// holds the segment buttons, tagged "a".."g" and "h" for the dot (the tag is the segment's
    /// name in a segment byte), and label_mask, shown while the digit is masked. Every child of
    /// the panel carries a string Tag.
    /// </summary>
    public class DIGIT : UserControl
    {
        public Button button_a { get; }
        public Label label_mask { get; }
        public Panel panel { get; }

        // Segment name and bounds: thickness 8, horizontal segments 44 long, verticals 39 high.
        private static readonly Dictionary<string, Rectangle> segments = new Dictionary<string, Rectangle>
        {
            { "a", new Rectangle(22, 12, 44, 8) },
            { "b", new Rectangle(66, 20, 8, 39) },
            { "c", new Rectangle(66, 67, 8, 39) },
            { "d", new Rectangle(22, 106, 44, 8) },
            { "e", new Rectangle(14, 67, 8, 39) },
            { "f", new Rectangle(14, 20, 8, 39) },
            { "g", new Rectangle(22, 59, 44, 8) },
            { "h", new Rectangle(76, 106, 7, 8) },
        };

        public DIGIT()
        {
            Size = new Size(84, 118);
            panel = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Color.DarkGray,
            };
            label_mask = new Label
            {
                Tag = "mask",
                Text = "mask",
                Location = new Point(1, 1),
                Size = new Size(28, 11),
                Font = new Font("Microsoft Sans Serif", 6F),
                ForeColor = Color.Maroon,
                BackColor = Color.Transparent,
                Cursor = Cursors.Hand,
                Visible = false,
            };
            panel.Controls.Add(label_mask);
            foreach (KeyValuePair<string, Rectangle> s in segments)
            {
                Button b = new Button
                {
                    Tag = s.Key,
                    Bounds = s.Value,
                    FlatStyle = FlatStyle.Flat,
                    BackColor = Color.Silver,
                    UseVisualStyleBackColor = false,
                    TabStop = false,
                    Cursor = Cursors.Hand,
                };
                b.FlatAppearance.BorderSize = 0;
                panel.Controls.Add(b);
                if (s.Key == "a") button_a = b;
            }
            Controls.Add(panel);
        }
    }
}
