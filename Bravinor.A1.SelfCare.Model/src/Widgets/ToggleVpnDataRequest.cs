/*
 * Request to switch VPN data to RequestedState for a service, with credentials and a string map of
 * app VPN data.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Widgets
{
    public class ToggleVpnDataRequest : RequestBase
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public bool RequestedState { get; set; }

        public Dictionary<string, string> AppVpnData { get; set; }

        public override string ToString()
        {
            // Adds Username and the requested state to the base description; Password is not
            // included.
            return string.Format("{0}, Username: {1}, State: {2}", base.ToString(), Username, RequestedState.ToString());
        }

        /// <summary>
        /// Hides RequestBase.NotEmptyError with the same value; ProtektPlusNotEnabled has the same
        /// value as ValidationErrorCodes.OptionInactive.
        /// </summary>
        public new const string NotEmptyError = "notempty_error";
        public const string UserNotAuthorizedForThisApplication = "UserNotAuthorizedForThisApplication";
        public const string WrongUsernamePassword = "WrongUsernamePassword";
        public const string ProtektPlusNotEnabled = "option_inactive";
    }
}
