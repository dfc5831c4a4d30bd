using System.Windows.Forms;

namespace libR5
{
    /// <summary>
    /// Base of the program's forms that follow the selected language. TEXT translates a key through
    /// the current language (the key itself when there is no translation), and AssignConstantText
    /// is called on every open form after the language changes. The constructor needs no language
    /// or work folder, since the designer creates the form before either is set up.
    /// The first form sets the program's wheel to go to the control under the pointer
    /// (WheelUnderPointer).
    /// </summary>
    public class eForm : Form
    {
        static eForm()
        {
            Application.AddMessageFilter(new WheelUnderPointer());
        }

        // The caption as the designer set it, kept as the key to translate it again after each
        // change of language.
        private string captionKey;

        public string TEXT(string text)
        {
            return Lang.TranslateAndCheck(text);
        }

        /// <summary>
        /// Sets the form's fixed texts in the current language. The base form has only its caption;
        /// derived forms override this for their own texts.
        /// </summary>
        public virtual void AssignConstantText()
        {
            if (captionKey == null) captionKey = Text;
            Text = TEXT(captionKey);
        }
    }
}
