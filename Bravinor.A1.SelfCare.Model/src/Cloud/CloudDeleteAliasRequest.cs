/*
 * Request to delete one email alias; ToString adds the alias to the base log text.
 */
using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudDeleteAliasRequest : RequestBase
    {
        public string Alias { get; set; }

        public override string ToString()
        {
            return string.Format("{0} Alias:{1}", base.ToString(), Alias);
        }

    }
}
