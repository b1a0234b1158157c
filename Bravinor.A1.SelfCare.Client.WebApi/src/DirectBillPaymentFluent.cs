/*
 * Fetches a direct bill payment by id and unsubscribes from it, on routes that carry Anonymous as
 * well as a verb. Each method takes a bare id string, wraps it in a DirectBillPaymentRequest and
 * hands that to the client.
 */
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bills;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class DirectBillPaymentFluent : IDirectBillPayment
    {
        private WebApiClient _client;

        public DirectBillPaymentFluent(WebApiClient client)
        {
            _client = client;
        }

        [Get("DirectBillPayment/{Id}")]
        [Anonymous]
        public async Task<DirectBillPaymentModel> GetBill(string id)
        {
            var request = new DirectBillPaymentRequest
            {
                Id = id
            };
            return await _client.SendAsync<DirectBillPaymentModel>(request);
        }

        /// <summary>
        /// Builds the same request as GetBill: for id "42" both send a request whose Id is "42",
        /// and only the route and verb differ.
        /// </summary>
        [Delete("DirectBillPayment/{Id}/Unsubscribe")]
        [Anonymous]
        public async Task UnsubscribeFromDirectBills(string id)
        {
            var request = new DirectBillPaymentRequest
            {
                Id = id
            };
            await _client.SendAsync(request);
        }
    }
}
