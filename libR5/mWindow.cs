using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// The program's modal message window. The Show overloads take the same choice in four
    /// vocabularies (button set and default button, or button set and icon) and return the
    /// answer; the message text comes translated from the caller, the window's own texts
    /// (buttons, error caption) go through Lang. Closing the window without a button answers
    /// Cancel when there is a Cancel button, else No when there is a No button, else None.
    /// </summary>
    public class mWindow : Form
    {
        private Reply answer;
        private Button defaultButton;

        public enum WindowType
        {
            YesNo,
            YesNoCancel,
        }

        public enum WindowAnswer
        {
            First,
        }

        private mWindow(string text, string caption, Image image, Reply[] replies, Reply defaultReply, bool okOnly)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            answer = Array.IndexOf(replies, Reply.Cancel) >= 0 ? Reply.Cancel
                   : Array.IndexOf(replies, Reply.No) >= 0 ? Reply.No
                   : Reply.None;

            // Icon at the top left, the message beside it (wrapped at 480 pixels), the buttons in a
            // row at the bottom right.
            const int margin = 12, gap = 6, wrapWidth = 480;
            PictureBox picture = new PictureBox
            {
                Image = image,
                Location = new Point(margin, margin),
                Size = image.Size,
            };
            int textLeft = picture.Right + margin;
            Size textSize = TextRenderer.MeasureText(text, Font, new Size(wrapWidth, 0), TextFormatFlags.WordBreak);
            Label message = new Label
            {
                Text = text,
                Location = new Point(textLeft, margin + Math.Max(0, (picture.Height - textSize.Height) / 2)),
                Size = new Size(textSize.Width + gap, textSize.Height + gap),
            };
            List<Button> buttons = new List<Button>();
            foreach (Reply r in replies)
            {
                string label = Lang.TranslateAndCheck(okOnly ? "ok" : ButtonKey(r));
                Button b = new Button
                {
                    Text = label,
                    Tag = r,
                    Size = new Size(Math.Max(80, TextRenderer.MeasureText(label, Font).Width + 20), 26),
                };
                b.Click += Button_Click;
                buttons.Add(b);
                if (r == defaultReply)
                {
                    AcceptButton = b;
                    defaultButton = b;
                }
                if (r == answer) CancelButton = b;
            }
            // With only an OK button, Esc closes the window as well.
            if (CancelButton == null && buttons.Count == 1) CancelButton = buttons[0];

            int buttonsWidth = -gap;
            foreach (Button b in buttons) buttonsWidth += b.Width + gap;
            int width = Math.Max(message.Right + margin, buttonsWidth + 2 * margin);
            int top = Math.Max(picture.Bottom, message.Bottom) + margin;
            int x = width - margin - buttonsWidth;
            foreach (Button b in buttons)
            {
                b.Location = new Point(x, top);
                x += b.Width + gap;
            }
            ClientSize = new Size(width, top + 26 + margin);
            Controls.Add(picture);
            Controls.Add(message);
            Controls.AddRange(buttons.ToArray());
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            defaultButton.Focus();
        }

        private static string ButtonKey(Reply r)
        {
            switch (r)
            {
                case Reply.Yes: return "yes";
                case Reply.No: return "no";
                default: return "cancel";
            }
        }

        private void Button_Click(object sender, EventArgs e)
        {
            answer = (Reply)((Button)sender).Tag;
            Close();
        }

        private static Reply Ask(string text, string caption, Icon icon, Reply[] replies, Reply defaultReply, Form owner)
        {
            using (Bitmap image = icon.ToBitmap())
            using (mWindow w = new mWindow(text, caption, image, replies, defaultReply, replies == ok))
            {
                if (owner != null && owner.Visible)
                {
                    w.StartPosition = FormStartPosition.CenterParent;
                    w.ShowDialog(owner);
                }
                else
                {
                    w.StartPosition = FormStartPosition.CenterScreen;
                    w.ShowDialog();
                }
                return w.answer;
            }
        }

        private static string Caption(Form owner)
        {
            return owner != null && owner.Text != "" ? owner.Text : Application.ProductName;
        }

        // A message has one button, OK, which answers Yes.
        private static readonly Reply[] ok = { Reply.Yes };
        private static readonly Reply[] yesNo = { Reply.Yes, Reply.No };
        private static readonly Reply[] yesNoCancel = { Reply.Yes, Reply.No, Reply.Cancel };

        /// <summary>A message with an OK button.</summary>
        public static Reply Show(string text, Form owner)
        {
            return Ask(text, Caption(owner), SystemIcons.Information, ok, Reply.Yes, owner);
        }

        /// <summary>A question; the default answer is the first button (Yes).</summary>
        public static Reply Show(string text, mWindow.WindowType type, mWindow.WindowAnswer def, Form owner)
        {
            Reply[] replies = type == WindowType.YesNoCancel ? yesNoCancel : yesNo;
            return Ask(text, Caption(owner), SystemIcons.Question, replies, replies[(int)def], owner);
        }

        /// <summary>
        /// A Yes/No question; Buttons.No as the set still gives Yes and No, with No as the
        /// default.
        /// </summary>
        public static Reply Show(string text, Buttons buttons, icon icon, Form owner)
        {
            Reply def = buttons == Buttons.No ? Reply.No : Reply.Yes;
            return Ask(text, Caption(owner), IconOf(icon), yesNo, def, owner);
        }

        /// <summary>A Yes/No question whose default button is def (Buttons.No: No).</summary>
        public static Reply Show(string text, Interface type, Buttons def, Form owner)
        {
            return Ask(text, Caption(owner), SystemIcons.Question, yesNo, def == Buttons.No ? Reply.No : Reply.Yes, owner);
        }

        /// <summary>A Yes/No question with the given icon; Yes is the default.</summary>
        public static Reply Show(string text, MBbuttons buttons, MBicons icon, Form owner)
        {
            Icon image = icon == MBicons.Q ? SystemIcons.Question : SystemIcons.Information;
            return Ask(text, Caption(owner), image, yesNo, Reply.Yes, owner);
        }

        public static void ShowError(string text)
        {
            Ask(text, Lang.TranslateAndCheck("error"), SystemIcons.Error, ok, Reply.Yes, Form.ActiveForm);
        }

        public static void ShowOK(string text)
        {
            Ask(text, Application.ProductName, SystemIcons.Information, ok, Reply.Yes, Form.ActiveForm);
        }

        private static Icon IconOf(icon i)
        {
            switch (i)
            {
                case icon.question: return SystemIcons.Question;
                default: return SystemIcons.Information;
            }
        }
    }
}
