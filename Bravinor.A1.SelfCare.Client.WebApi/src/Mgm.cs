/*
 * Exposes two Mgm web API calls through IMgm: an eligibility check and sending invitations. Both
 * are forwarded to the injected WebApiClient with auth: false.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Mgm;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Mgm : IMgm
    {
        private readonly WebApiClient _client;
        public Mgm(WebApiClient client)
        {
            _client = client;
        }

        [Get("Mgm/IsEligible")]
        public async Task<MgmIsEligibleResponse> MgmIsEligibleAsync(RequestBase request)
        {
            return await _client.SendAsync<MgmIsEligibleResponse>(request, auth: false);
        }

        [Post("Mgm/SendInvitation")]
        public async Task<List<MgmSendInvitationResponse>> MgmSendInvitationAsync(MgmSendInvitationRequest request)
        {
            // A single MgmSendInvitationRequest yields a list of MgmSendInvitationResponse, passed
            // back exactly as SendAsync returns it.
            return await _client.SendAsync<List<MgmSendInvitationResponse>>(request, auth: false);
        }
    }
}
