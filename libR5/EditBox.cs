using System;
using System.Drawing;
using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// A text box that shows a value read-only and is edited on demand: a double click starts
    /// editing (ReadOnly off, the active editor back colour, the text selected), the form's own
    /// KeyPress handler decides what Enter and Esc do and ends editing with StopEditing, which
    /// makes the box read-only again and gives the focus to FocusingControl. Losing the focus
    /// also ends editing, keeping the text as typed.
    /// </summary>
    public class EditBox : TextBox
    {
        // Back colour and cursor the box had before editing started; they are restored when
        // colorDefaultBack is not set.
        private Color backBeforeEditing;
        private Cursor cursorBeforeEditing;

        /// <summary>Back colour of the box while it is not being edited.</summary>
        public Color colorDefaultBack { get; set; }

        /// <summary>
        /// Characters allowed besides letters and digits while editing (null: no restriction).
        /// The form's KeyPress handlers see every key first.
        /// </summary>
        public string enabledSymbols { get; set; }

        /// <summary>Control that receives the focus when editing stops.</summary>
        public Control FocusingControl { get; set; }

        /// <summary>
        /// While true, TextChanged is not raised for the changes made during editing; it is raised
        /// once on Enter and once when editing stops, if the text then differs from
        /// textBeforeEditing.
        /// </summary>
        public bool ignoreTextChange { get; set; }

        /// <summary>The text the box had when editing started.</summary>
        public string textBeforeEditing { get; set; } = "";

        private bool editing
        {
            get { return !ReadOnly; }
        }

        private void StartEditing()
        {
            textBeforeEditing = Text;
            backBeforeEditing = BackColor;
            cursorBeforeEditing = Cursor;
            ReadOnly = false;
            BackColor = Farbs.editor_backActive;
            Cursor = Cursors.IBeam;
            Focus();
            SelectAll();
        }

        /// <summary>
        /// Ends editing: the box becomes read-only with its default back colour and the focus
        /// goes to FocusingControl. Nothing happens when the box is not being edited.
        /// </summary>
        public void StopEditing()
        {
            if (!EndEditing()) return;
            if (FocusingControl != null) FocusingControl.Focus();
        }

        private bool EndEditing()
        {
            if (!editing) return false;
            ReadOnly = true;
            BackColor = colorDefaultBack.IsEmpty ? backBeforeEditing : colorDefaultBack;
            if (cursorBeforeEditing != null) Cursor = cursorBeforeEditing;
            SelectionLength = 0;
            if (ignoreTextChange && Text != textBeforeEditing) base.OnTextChanged(EventArgs.Empty);
            return true;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // The form's handler runs first (it closes the menu that the first click opened).
            base.OnMouseDoubleClick(e);
            if (ReadOnly && e.Button == MouseButtons.Left) StartEditing();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // A read-only box takes no typed characters, so the form's handlers never see them;
            // control keys (Enter, Esc, Backspace) always reach the handlers.
            if (!editing && !char.IsControl(c))
            {
                e.Handled = true;
                return;
            }
            // Enter commits what was typed: the held-back TextChanged is raised first, so the
            // form's handlers see the text already checked.
            if (c == '\r' && editing && ignoreTextChange && Text != textBeforeEditing) base.OnTextChanged(EventArgs.Empty);
            base.OnKeyPress(e);
            if (e.Handled) return;
            if (c == '\r' || c == (char)Keys.Escape)
            {
                // A single-line box would beep on these keys.
                e.Handled = true;
                return;
            }
            if (enabledSymbols != null && !char.IsControl(c) && !char.IsLetterOrDigit(c) && enabledSymbols.IndexOf(c) < 0)
                e.Handled = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (ignoreTextChange && editing) return;
            base.OnTextChanged(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            EndEditing();
            base.OnLeave(e);
        }
    }
}
