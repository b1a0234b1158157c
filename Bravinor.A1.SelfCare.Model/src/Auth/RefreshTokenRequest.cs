/*
 * Carries a refresh token paired with an access token.
 */
namespace Bravinor.A1.SelfCare.Model.Auth
{
    public class RefreshTokenRequest
    {
        #region Properties

        public string RefreshToken { get; set; }

        public string AccessToken { get; set; }

        #endregion Properties
    }
}
