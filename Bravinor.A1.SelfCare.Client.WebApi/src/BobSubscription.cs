/*
 * Covers the subscription flow. Eligibility and SIM serial checks are GET calls that return typed
 * responses, and ordering posts the subscription data and returns an order result. Activation and
 * code validation are POSTs whose tasks carry no value. All five calls go through the single
 * injected WebApiClient.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bob;
using Bravinor.A1.SelfCare.Model.Bob.BobSubscription;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class BobSubscription : IBobSubscription
    {
        private readonly WebApiClient client;

        public BobSubscription(WebApiClient client)
        {
            this.client = client;
        }

        [Get("BobSubscription/IsEligible")]
        public async Task<BobSubscriptionEligibilityCheckResonse> SubscriptionIsEligibleAsync(BobSubscriptionEligibilityCheckRequest request)
        {
            return await client.SendAsync<BobSubscriptionEligibilityCheckResonse>(request);
        }

        [Get("BobSubscription/CheckSimSerialNumber")]
        public async Task<BobSimSerialNumberCheckResonse> CheckSimSerialNumberAsync(BobSimSerialNumberCheckRequest request)
        {
            return await client.SendAsync<BobSimSerialNumberCheckResonse>(request);
        }

        [Post("BobSubscription/Order")]
        public async Task<BobOrderResultModel> SubscriptionOrderAsync(BobSubscriptionData request)
        {
            return await client.SendAsync<BobOrderResultModel>(request);
        }

        /// <summary>
        /// Uses the non-generic SendAsync overload, so nothing from the response is returned to the
        /// caller.
        /// </summary>
        [Post("BobSubscription/Activate")]
        public async Task SubscriptionActivateAsync(ActivateBobSubscriptionRequest request)
        {
            await client.SendAsync(request);
        }

        [Post("BobSubscription/ValidateCode")]
        public async Task ValidateCodeAsync(ValidateCodeRequest request)
        {
            await client.SendAsync(request);
        }
    }
}
