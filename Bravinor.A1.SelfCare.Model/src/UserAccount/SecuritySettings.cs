/*
 * Inherits RequireSmsPasswordMobileApp and adds RequireSmsPassword. Its ToString is inherited, so
 * it prints only the mobile-app flag.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class SecuritySettings : UpdateSecuritySettingsRequest
    {
        public bool RequireSmsPassword { get; set; }
    }
}
