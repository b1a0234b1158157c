/*
 * Request to set an alias on an email on top of the base request, with error codes for an alias or
 * an email already taken.
 */
using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudEmailAliasRequest : RequestBase
    {
        public const string AliasAlreadyInUse = "AliasAlreadyInUse";

        public const string EmailAlreadyInUseAsAlias = "EmailAlreadyInUseAsAlias";
        public string Email { get; set; }
        public string Alias { get; set; }

        public override string ToString()
        {
            return string.Format("{0} Email:{1}, Alias:{2}", base.ToString(), Email, Alias);
        }
    }
}
