/*
 * Declares the limitation operations. Each of four limitation kinds (mobile payments, usage
 * barrings, SIM limitations and prepaid barrings) has a read that returns IPhoneSettings items and
 * a change that takes a ChangePhoneSettingRequest. Further groups cover reconnection, barrings
 * provisioning, customer blockings and the freeze service blockade.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Limitations;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface ILimitations
    {
        Task<List<IPhoneSettings>> GetMobilePayments(RequestBase request);
        Task<List<IPhoneSettings>> GetUsageBarrings(RequestBase request);
        Task<List<IPhoneSettings>> GetSimLimitationsAsync(RequestBase request);
        /// <summary>
        /// Prepaid barrings are the only limitation read that takes a PrepaidRequestBase rather
        /// than a RequestBase.
        /// </summary>
        Task<List<IPhoneSettings>> GetPrepaidBarrings(PrepaidRequestBase request);

        Task ChangeMobilePaymentLimitation(ChangePhoneSettingRequest request);
        Task ChangeUsageBarringLimitation(ChangePhoneSettingRequest request);
        Task ChangeSimLimitationsAsync(ChangePhoneSettingRequest request);
        Task ChangePrepaidBarring(ChangePhoneSettingRequest request);

        /// <summary>
        /// The eligibility check and ReconnectAsync are separate calls, and nothing in the
        /// interface makes callers run one before the other.
        /// </summary>
        Task<EligibilityCheck> ReconnectEligibilityCheckAsync(RequestBase request);
        Task ReconnectAsync(ReconnectRequest request);

        Task<List<BarringsProvisioningType>> GetBarringsProvisioning(RequestBase request);

        /// <summary>
        /// Activation and deactivation share BarringsProvisioningRequest and report their outcome
        /// as a bool.
        /// </summary>
        Task<bool> ActivateBarringsProvisioning(BarringsProvisioningRequest request);

        Task<bool> DeactivateBarringsProvisioning(BarringsProvisioningRequest request);

        Task<BlockingForCustomerResponse> GetBlockingForCustomerAsync(RequestBase request);
        Task AddBlockingsForCustomerAsync(BlockingsForCustomerRequest request);
        Task RemoveBlockingsForCustomerAsync(BlockingsForCustomerRequest request);
        Task UpdateBlockingsForCustomerAsync(BlockingsForCustomerRequest request);

        Task<FreezeServiceModel> GetFreezeServiceBlockadeAsync(RequestBase request);
        /// <summary>
        /// Takes no target state, only a RequestBase, and returns an OrderResultModel.
        /// </summary>
        Task<OrderResultModel> ToggleFreezeServiceBlockadeAsync(RequestBase request);
    }
}
