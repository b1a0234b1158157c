/*
 * VPN usage request that adds credentials to the common request fields and uses the same error
 * codes as ToggleVpnDataRequest.
 */
namespace Bravinor.A1.SelfCare.Model.Widgets
{
    public class VpnUsageRequest : RequestBase
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public override string ToString()
        {
            // Adds only Username to the base description; Password is not printed.
            return string.Format("{0}, Username: {1}", base.ToString(), Username);
        }

        public new const string NotEmptyError = "notempty_error";
        public const string UserNotAuthorizedForThisApplication = "UserNotAuthorizedForThisApplication";
        public const string WrongUsernamePassword = "WrongUsernamePassword";
        public const string ProtektPlusNotEnabled = "option_inactive";
    }
}
