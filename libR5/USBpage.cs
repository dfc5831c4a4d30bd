using System.Collections.Generic;

namespace USBconsole
{
    /// <summary>
    /// One page of a tablet group: a button on the tablet that shows the page's elements.
    /// </summary>
    public class USBpage
    {
        public string comment { get; set; } = "";
        /// <summary>
        /// The brief names of the elements shown on the page, in their order.
        /// </summary>
        public List<string> Elements { get; set; } = new List<string>();
        /// <summary>
        /// A page with elements; only such a page has a button on the tablet.
        /// </summary>
        public bool used
        {
            get { return Elements.Count > 0; }
        }
        /// <summary>
        /// Colour of the page's button, ARGB.
        /// </summary>
        public int buttonColor { get; set; }
    }
}
