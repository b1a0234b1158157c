/*
 * Wraps three single-sign-on endpoints. Each method is tagged with a verb, a relative route and
 * the Anonymous attribute, passes its request object straight to the shared WebApiClient, and
 * awaits a typed response.
 */
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    using Attributes;
    using Model.Sso;

    using Interfaces;

    using System.Threading.Tasks;

    public class Sso : ISSo
    {
        /// <summary>
        /// Injected through the constructor; all three methods send through this one client.
        /// </summary>
        private readonly WebApiClient _webApiClient;

        public Sso(WebApiClient webApiClient)
        {
            _webApiClient = webApiClient;
        }

        [Get("Sso/LoginRequest")]
        [Anonymous]
        public async Task<LoginRequestResponse> GetLoginRequestAsync(LoginRequestRequest request)
        {
            return await _webApiClient.SendAsync<LoginRequestResponse>(request);
        }

        [Post("Sso/Login")]
        [Anonymous]
        public async Task<SsoLoginResponse> LoginAsync(SsoLoginRequest reqest)
        {
            // The parameter name reqest is used as it stands.
            return await _webApiClient.SendAsync<SsoLoginResponse>(reqest);
        }

        [Post("Sso/ReissueToken")]
        [Anonymous]
        public async Task<SsoReissueTokenResponse> ReissueTokenAsync(SsoReissueTokenRequest request)
        {
            return await _webApiClient.SendAsync<SsoReissueTokenResponse>(request);
        }
    }
}
