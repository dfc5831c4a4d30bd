using System.Globalization;
using System.Text;
using libR5;

namespace USBconsole
{
    /// <summary>
    /// A tablet console design: its groups of pages, each group entered with its password, and
    /// the service password.
    ///
    /// Text, one "key: value" a line:
    ///   name: N
    ///   service: P
    ///   then for each group "group: g" and "password: p", and after it, for each page that
    ///   holds something, "page: i", "color: ARGB", "comment: text" and one "element: brief"
    ///   a line in the page's order.
    /// A comment keeps its line breaks and backslashes as "\n", "\r" and "\\".
    /// </summary>
    public class TabletSchema
    {
        /// <summary>
        /// Builds the design from its text; "" gives an empty design with no name.
        /// </summary>
        public TabletSchema(string text)
        {
            groups = new USBgroup[maximumGroups];
            for (int i = 0; i < groups.Length; i++) groups[i] = new USBgroup();

            USBgroup group = null;
            USBpage page = null;
            foreach (string line in text.Split('\n'))
            {
                string key, value;
                if (!Syntax.SplitKeyValue(line, out key, out value)) continue;
                int n;
                bool number = int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out n);

                if (key == "name") Name = value;
                else if (key == "service" && number) servicePassword = n;
                else if (key == "group")
                {
                    // A group or page beyond the limits is skipped with what follows it.
                    group = number && n >= 0 && n < maximumGroups ? groups[n] : null;
                    page = null;
                }
                else if (group == null) continue;
                else if (key == "password" && number) group.password = n;
                else if (key == "page") page = number && n >= 0 && n < maximumPages ? group.pages[n] : null;
                else if (page == null) continue;
                else if (key == "color" && number) page.buttonColor = n;
                else if (key == "comment") page.comment = Syntax.Unescape(value);
                else if (key == "element") page.Elements.Add(value);
            }
        }

        public string Name { get; set; } = "";

        /// <summary>
        /// The design as text (see the class comment); new TabletSchema(Text) gives the same design.
        /// </summary>
        public string Text
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append("name: ").Append(Name).Append('\n');
                sb.Append("service: ").Append(Syntax.Number(servicePassword)).Append('\n');
                for (int g = 0; g < groups.Length; g++)
                {
                    sb.Append("group: ").Append(Syntax.Number(g)).Append('\n');
                    sb.Append("password: ").Append(Syntax.Number(groups[g].password)).Append('\n');
                    for (int i = 0; i < groups[g].pages.Length; i++)
                    {
                        USBpage page = groups[g].pages[i];
                        if (!page.used && page.comment == ""
                            && page.buttonColor == USBgroup.defaultButtonColors[i].ToArgb()) continue;
                        sb.Append("page: ").Append(Syntax.Number(i)).Append('\n');
                        sb.Append("color: ").Append(Syntax.Number(page.buttonColor)).Append('\n');
                        sb.Append("comment: ").Append(Syntax.Escape(page.comment)).Append('\n');
                        foreach (string brief in page.Elements) sb.Append("element: ").Append(brief).Append('\n');
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The password that opens every group of the tablet.
        /// </summary>
        public int servicePassword { get; set; }

        /// <summary>
        /// maximumGroups groups; group 0 is the start group, without password.
        /// </summary>
        public USBgroup[] groups { get; set; }

        /// <summary>
        /// The first group with this password, or null; no group has a negative one.
        /// </summary>
        public USBgroup FindGroupByPassword(int password)
        {
            if (password < 0) return null;
            foreach (USBgroup group in groups)
                if (group.password == password) return group;
            return null;
        }

        /// <summary>
        /// The start group and three groups with a password.
        /// </summary>
        public static int maximumGroups { get; } = 4;
        /// <summary>
        /// Pages of a group, one button each.
        /// </summary>
        public static int maximumPages { get; } = 10;
    }
}
