/*
 * List of domains with a description, without an error code field.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudDomainsData
    {
        public IList<DomainModel> DomainsList { get; set; }
        public string Description { get; set; }
    }
}
