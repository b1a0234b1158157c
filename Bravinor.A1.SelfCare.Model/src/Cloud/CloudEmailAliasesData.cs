/*
 * Email aliases list with a description and a price kept as text.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudEmailAliasesData
    {
        public IList<EmailAliasModel> EmailAliases { get; set; }
        public string Description { get; set; }
        public string Price { get; set; }
    }
}
