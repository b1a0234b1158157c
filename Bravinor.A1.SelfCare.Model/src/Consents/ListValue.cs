/*
 * One option of a list attribute: text, value, an optional checked state and its own child
 * attributes.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class ListValue
    {
        public string Description { get; set; }
        public string Value { get; set; }
        public bool? Checked { get; set; }
        public IList<ConsentAttribute> ChildAttributes { get; set; }
    }
}
