/*
 * Request to change an email alias and its delivery setting.
 */
using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudChangeEmailAliasRequest : RequestBase
    {
        public string Alias { get; set; }
        public string AliasDelivery { get; set; }

        public override string ToString()
        {
            // Appends both alias fields to the base request text.
            return string.Format("{0} Alias:{1}, AliasDelivery:{2}", base.ToString(), Alias, AliasDelivery);

        }
    }
}
