/*
 * Wraps two VasSubscriptions endpoints over an injected WebApiClient: one lists subscriptions as a
 * typed list, the other cancels one; each passes its request straight to SendAsync.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Subscriptions;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class VasSubscriptions : IVasSubscriptions
    {
        private readonly WebApiClient client;

        public VasSubscriptions(WebApiClient client)
        {
            this.client = client;
        }

        [Get("VasSubscriptions/VasSubscriptions")]
        public async Task<List<VasSubscription>> VasSubscriptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<VasSubscription>>(request);
        }

        /// <summary>
        /// The route is a template with a braced {PurchaseId} segment rather than a fixed path, and
        /// the cancellation returns an OrderResult.
        /// </summary>
        [Delete("VasSubscriptions/{PurchaseId}")]
        public async Task<OrderResult> CancelVasSubscriptionsAsync(CancelVasSubscriptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }
    }
}
