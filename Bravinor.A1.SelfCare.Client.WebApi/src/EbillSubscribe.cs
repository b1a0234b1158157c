/*
 * Subscribes and unsubscribes by bill id through two POST routes marked Anonymous. Both methods
 * wrap the id in an EbillSubscribeRequest and await the client without returning a value, so
 * success means only that the task finished without an exception.
 */
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bills;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class EbillSubscribe : IEbillSubscribe
    {
        private readonly WebApiClient client;

        public EbillSubscribe(WebApiClient client)
        {
            this.client = client;
        }

        [Post("EbillSubscribe/Subscribe")]
        [Anonymous]
        public async Task Subscribe(string billId)
        {
            var request = new EbillSubscribeRequest
            {
                Id = billId
            };

            await client.SendAsync(request);
        }

        /// <summary>
        /// Builds the same request as Subscribe; only the route tells the two calls apart.
        /// </summary>
        [Post("EbillSubscribe/Unsubscribe")]
        [Anonymous]
        public async Task Unsubscribe(string billId)
        {
            var request = new EbillSubscribeRequest
            {
                Id = billId
            };

            await client.SendAsync(request);
        }
    }
}
