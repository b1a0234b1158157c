/*
 * Declares an eligibility check that takes a RequestBase and an invitation send that returns a
 * list of MgmSendInvitationResponse.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Mgm;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IMgm
    {
        Task<MgmIsEligibleResponse> MgmIsEligibleAsync(RequestBase request);
        Task<List<MgmSendInvitationResponse>> MgmSendInvitationAsync(MgmSendInvitationRequest request);
    }
}
