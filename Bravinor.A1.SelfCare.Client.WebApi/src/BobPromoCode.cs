/*
 * Checks a promo code by forwarding a CheckPromoCodeRequest to the shared WebApiClient under a GET
 * route and returning the CheckPromoCode result the client produces.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bob;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class BobPromoCode : IBobPromoCode
    {
        private readonly WebApiClient client;

        public BobPromoCode(WebApiClient client)
        {
            this.client = client;
        }

        [Get("BobPromoCode/CheckCode")]
        public async Task<CheckPromoCode> CheckCodeAsync(CheckPromoCodeRequest request)
        {
            return await client.SendAsync<CheckPromoCode>(request);
        }
    }
}
