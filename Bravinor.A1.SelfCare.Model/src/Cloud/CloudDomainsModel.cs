/*
 * List of domains with a description and an error code.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudDomainsModel
    {
        public IList<DomainModel> DomainsList { get; set; }

        public string Description { get; set; }

        public string ErrorCode { get; set; }
    }
}
