using System.Collections.Generic;

namespace libR5
{
    /// <summary>
    /// One port of a hardware profile: the kinds of element it can take, and the brief of the
    /// element assigned to it ("" when free; see PROJECT.SetElementsReferencesInProfilePortTemplates).
    /// </summary>
    public class PORTtemplate
    {
        public string element { get; set; } = "";
        public List<KIND> CanBe { get; set; } = new List<KIND>();
    }
}
