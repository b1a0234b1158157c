/*
 * Holds the single RequireSmsPassword flag, without the mobile-app flag.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class SecuritySettingsV2
    {
        public bool RequireSmsPassword { get; set; }
    }
}
