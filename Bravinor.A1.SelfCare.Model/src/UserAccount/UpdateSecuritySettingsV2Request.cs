/*
 * Holds only RequireSmsPassword. Unlike the non-V2 request, it has no mobile-app flag.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class UpdateSecuritySettingsV2Request
    {
        public bool RequireSmsPassword { get; set; }

        public override string ToString()
        {
            return string.Format("RequireSmsPassword: {0}", this.RequireSmsPassword);
        }
    }
}
