/*
 * Declares the subscription flow calls: an eligibility check, a SIM serial-number check, placing
 * the order, activating it and validating a code. Only the checks and the order return data;
 * activation and code validation return a bare Task.
 */
using Bravinor.A1.SelfCare.Model.Bob;
using Bravinor.A1.SelfCare.Model.Bob.BobSubscription;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IBobSubscription
    {
		Task<BobSubscriptionEligibilityCheckResonse> SubscriptionIsEligibleAsync(BobSubscriptionEligibilityCheckRequest request);

		Task<BobSimSerialNumberCheckResonse> CheckSimSerialNumberAsync(BobSimSerialNumberCheckRequest request);

		Task<BobOrderResultModel> SubscriptionOrderAsync(BobSubscriptionData request);

		Task SubscriptionActivateAsync(ActivateBobSubscriptionRequest request);

        Task ValidateCodeAsync(ValidateCodeRequest request);
    }
}
