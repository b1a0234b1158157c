/*
 * Creates payment orders for bills and top-ups through the Web API. Each method posts its request
 * to its own route, and the order-creating calls return a PaymentOrderResponse. Top-ups come as
 * four calls, create and validate, each with a variant marked Anonymous. All four take
 * TopUpPaymentOrderRequest, so the same object can be passed to a validate call and then to a
 * create call.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.PaymentOrders;
using System.Threading.Tasks;
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class PaymentOrders : IPaymentOrders
    {
        private WebApiClient client;
        public PaymentOrders(WebApiClient client)
        {
            this.client = client;
        }
        [Post("PaymentOrders/Bills")]
        public async Task<PaymentOrderResponse> CreateBillPaymentOrderAsync(BillPaymentOrderRequest request)
        {
            return await client.SendAsync<PaymentOrderResponse>(request);
        }
        [Post("PaymentOrders/TopUps")]
        public async Task<PaymentOrderResponse> CreateTopUpsOrderAsync(TopUpPaymentOrderRequest request)
        {
            return await client.SendAsync<PaymentOrderResponse>(request);
        }
        [Post("PaymentOrders/TopUpsAnonymous")]
        [Anonymous]
        public async Task<PaymentOrderResponse> CreateTopUpsOrderAnonymousAsync(TopUpPaymentOrderRequest request)
        {
            return await client.SendAsync<PaymentOrderResponse>(request);
        }
        /// <summary>
        /// Returns no body, so the only outcome a caller sees is whether the task completes or
        /// faults.
        /// </summary>
        [Post("PaymentOrders/TopUps/Validate")]
        public async Task CreateTopUpOrderValidateAsync(TopUpPaymentOrderRequest request)
        {
            await client.SendAsync(request);
        }
        [Post("PaymentOrders/TopUps/ValidateAnonymous")]
        [Anonymous]
        public async Task CreateTopUpOrderValidateAnonymousAsync(TopUpPaymentOrderRequest request)
        {
            await client.SendAsync(request);
        }
    }
}
