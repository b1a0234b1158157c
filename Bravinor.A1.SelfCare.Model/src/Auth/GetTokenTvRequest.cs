/*
 * Holds the security token for a TV token request, alongside two string constants, and hides the
 * token when printed.
 */
using Bravinor.A1.SelfCare.Model;
using Newtonsoft.Json;

namespace Bravinor.A1.SelfCare.Model.Auth
{
    public class GetTokenTvRequest
    {
        public const string SecurityTokenNotPresent = "SecurityTokenNotPresent";
        public const string SecurityTokenInvalid = "SecurityTokenInvalid";

        #region Properties
        public string SecurityToken { get; set; }
        #endregion

        #region Operations
        public override string ToString()
        {
            // The token value is left out, so logged requests show only this fixed mask.
            return "SecurityToken: '###'.";
        }
        #endregion
    }
}
