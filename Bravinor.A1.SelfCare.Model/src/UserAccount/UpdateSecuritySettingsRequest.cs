/*
 * Holds the mobile-app SMS-password flag and is the base class of SecuritySettings. Its ToString
 * prints only this flag, even for a derived instance.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class UpdateSecuritySettingsRequest
    {
        public bool RequireSmsPasswordMobileApp { get; set; }

        public override string ToString()
        {
            return string.Format("RequireSmsPasswordMobileApp: {0}", this.RequireSmsPasswordMobileApp);
        }
    }
}
