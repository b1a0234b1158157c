/*
 * Declares the async Sso steps: getting a login request, logging in and reissuing a token, each
 * with its own request and response types.
 */
using Bravinor.A1.SelfCare.Model.Sso;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface ISSo
    {
        #region GetLoginRequestAsync

        Task<LoginRequestResponse> GetLoginRequestAsync(LoginRequestRequest request);

        #endregion

        #region LoginAsync

        Task<SsoLoginResponse> LoginAsync(SsoLoginRequest reqest);

        #endregion

        #region ReissueTokenAsync

        Task<SsoReissueTokenResponse> ReissueTokenAsync(SsoReissueTokenRequest request);

        #endregion
    }
}
