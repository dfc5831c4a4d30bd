using System.Drawing;
using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// One lamp of an embedded screen (75x30): button_0 shows the normal colour, button_1 the
    /// colour while tracking an element, label1 the sound of the tracking state and
    /// button_tracker the tracked element ("-" for none). The same* values hold what all selected menu items
    /// share for this lamp (see Reset for the "not shared" values). The buttons are direct
    /// children of the lamp, so a button's Parent is its LAMP.
    /// </summary>
    public class LAMP : UserControl
    {
        public Button button_0 { get; }
        public Button button_1 { get; }
        public Button button_tracker { get; }
        public Label label1 { get; }

        public bool sameBehave0 { get; set; }
        public bool sameBehave1 { get; set; }
        public int sameSound1 { get; set; }
        public string sameTrack { get; set; }

        public LAMP()
        {
            Size = new Size(75, 30);
            BackColor = Color.Gray;
            Font = new Font("Microsoft Sans Serif", 6.75F);

            // Normal colour at the left, the tracked element in the middle, the tracking colour at
            // the right with its sound below it.
            button_0 = ColourButton(new Rectangle(1, 1, 16, 28));
            button_1 = ColourButton(new Rectangle(58, 1, 16, 16));
            label1 = new Label
            {
                Bounds = new Rectangle(58, 17, 16, 12),
                TextAlign = ContentAlignment.TopCenter,
                BackColor = Color.Transparent,
            };
            button_tracker = new Button
            {
                Bounds = new Rectangle(18, 1, 39, 28),
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.Gainsboro,
                UseVisualStyleBackColor = false,
                TabStop = false,
                Padding = Padding.Empty,
                Text = "-",
            };
            button_tracker.FlatAppearance.BorderSize = 0;
            Controls.AddRange(new Control[] { button_0, label1, button_1, button_tracker });
            Reset();
        }

        private static Button ColourButton(Rectangle bounds)
        {
            Button b = new Button
            {
                Bounds = bounds,
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.Transparent,
                UseVisualStyleBackColor = false,
                TabStop = false,
            };
            b.FlatAppearance.BorderColor = Color.DimGray;
            return b;
        }

        /// <summary>
        /// Marks nothing as shared: behaviours differ, no common tracked element (""), no common
        /// sound (-1).
        /// </summary>
        public void Reset()
        {
            sameBehave0 = false;
            sameBehave1 = false;
            sameTrack = "";
            sameSound1 = -1;
        }
    }
}
