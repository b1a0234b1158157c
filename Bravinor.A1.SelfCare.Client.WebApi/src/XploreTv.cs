/*
 * Wraps XploreTv package and option changes plus a Netflix activation-link call over one
 * WebApiClient. Four methods take a security token and PIN alongside the request and pass a
 * callback that adds them, as S-pin and S-token, to the object SendAsync supplies. Those four also
 * pass their own name through nameof, so renaming keeps the name in step, followed by fixed null
 * and false arguments. Only SendEmailActivationLinksXploreTvAsync uses the short overload with the
 * request alone.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Options;
using Bravinor.A1.SelfCare.Model.Packages;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class XploreTv: IXploreTv
    {
        /// <summary>
        /// Set once in the constructor and shared by every call in this class.
        /// </summary>
        private readonly WebApiClient _webApiClient;

        public XploreTv(WebApiClient webApiClient)
        {
            _webApiClient = webApiClient;
        }

        [Put("XploreTv/PostpaidPlans/{Id}")]
        public async Task<OrderResult> ChangePackageXploreTvAsync(ChangePackageRequest request, string securityToken, string pin)
        {
            // The generic overload takes null and four false flags before the callback; pin is
            // added before securityToken, and neither is checked here.
            return await _webApiClient.SendAsync<OrderResult>(request, nameof(ChangePackageXploreTvAsync), null, false, false, false, false, o =>
            {
                o.Add("S-pin", pin);
                o.Add("S-token", securityToken);
            });
        }

        [Post("Options/XploreTv/ProgramSets")]
        public async Task SaveTvProgramSetsXploreTvAsync(SaveOptionsRequest request, string securityToken, string pin)
        {
            // No result comes back: the non-generic overload takes null and a single false before
            // the callback.
            await _webApiClient.SendAsync(request, nameof(SaveTvProgramSetsXploreTvAsync), null, false, o =>
            {
                o.Add("S-pin", pin);
                o.Add("S-token", securityToken);
            });
        }

        /// <summary>
        /// Activation and deactivation share the Options/XploreTV/Other prefix, posting with an
        /// {OfferId} segment and deleting with a {ProductId} segment.
        /// </summary>
        [Post("Options/XploreTV/Other/{OfferId}")]
        public async Task<OrderResult> ActivateTvOtherOptionsAsync(ActivateOptionRequest request, string securityToken, string pin)
        {
            return await _webApiClient.SendAsync<OrderResult>(request, nameof(ActivateTvOtherOptionsAsync), null, false, false, false, false, o =>
            {
                o.Add("S-pin", pin);
                o.Add("S-token", securityToken);
            });
        }

        [Delete("Options/XploreTV/Other/{ProductId}")]
        public async Task<OrderResult> DeactivateTvOtherOptionsAsync(DeactivateOptionRequest request, string securityToken, string pin)
        {
            return await _webApiClient.SendAsync<OrderResult>(request, nameof(DeactivateTvOtherOptionsAsync), null, false, false, false, false, o =>
            {
                o.Add("S-pin", pin);
                o.Add("S-token", securityToken);
            });
        }

        /// <summary>
        /// Sends the request alone, with no token, PIN or callback.
        /// </summary>
        [Post("Netflix/SendEmailActivationLinksXploreTv")]
        public async Task SendEmailActivationLinksXploreTvAsync(RequestBase request)
        {
           await _webApiClient.SendAsync(request);
        }
    }
}
