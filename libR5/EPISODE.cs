using System;
using System.Collections.Generic;

namespace libR5
{
    /// <summary>
    /// One line of a board's scenario: a formula or a comment.
    /// </summary>
    public class EPISODE
    {
        /// <summary>
        /// Takes the episode as TextForFile gives it.
        /// </summary>
        public EPISODE(string text)
        {
            Text = text;
        }
        public string Text { get; set; }
        /// <summary>
        /// The episode as one line of the scenario text.
        /// </summary>
        public string TextForFile => Text;
        public bool Error { get; set; }
        public string ErrorText { get; set; } = "";
        public bool IsComment { get; set; }
        public bool IsConditionalPass { get; set; }
        public int level { get; set; }
        public PassType Pass { get; set; }
        public string passError { get; set; } = "";
        public List<Prim> primitives { get; set; } = new List<Prim>();
        public int episode_skipIfzero { get; set; }
        public int episode_skipFinaly { get; set; }
        public bool foundSelectedElements_setInFormula { get; set; }
        public bool foundSelectedElements_usedInFormula { get; set; }
        public int ReplaceNominals(string find, string replace) { throw new NotImplementedException(); }
    }
}
