/*
 * Email aliases list with an error code and alias description and price, both as strings.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudEmailAliasesModel
    {
        public IList<EmailAliasModel> EmailAliases { get; set; }

        public string ErrorCode { get; set; }

        public string DescriptionEmailAlias { get; set; }

        public string PriceEmailAlias { get; set; }

    }
}
