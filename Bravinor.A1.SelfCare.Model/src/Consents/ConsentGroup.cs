/*
 * Named group of consents with a code and description.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class ConsentGroup
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public IList<Consent> Consents { get; set; }
    }
}
