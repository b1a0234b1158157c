/*
 * Base response with a single Token string; GetTokenResponse extends it.
 */
using System.Xml.Serialization;

namespace Bravinor.A1.SelfCare.Model.Auth
{
    public class TokenResponse
    {
        public string Token { get; set; }
    }
}
