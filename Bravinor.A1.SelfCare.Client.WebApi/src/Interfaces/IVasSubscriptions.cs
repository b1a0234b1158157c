namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Bravinor.A1.SelfCare.Model;
    using Bravinor.A1.SelfCare.Model.Subscriptions;

    /// <summary>
    /// The i vas subscriptions.
    /// </summary>
    public interface IVasSubscriptions
    {
        /// <summary>
        /// The vas subscriptions async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<List<VasSubscription>> VasSubscriptionsAsync(RequestBase request);

        /// <summary>
        /// The cancel vas subscriptions async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<OrderResult> CancelVasSubscriptionsAsync(CancelVasSubscriptionRequest request);
    }
}
