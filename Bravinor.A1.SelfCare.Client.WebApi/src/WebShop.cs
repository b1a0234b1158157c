/*
 * Wraps the WebShop stock-check and order endpoints; each method forwards its request to the
 * shared WebApiClient and returns the typed result.
 */
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bob.WebShop;
using Bravinor.A1.SelfCare.Model.Bob;
using Bravinor.A1.SelfCare.Model.ProductInformation;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class WebShop : IWebShop
    {
        /// <summary>
        /// Readonly and set only in the constructor, so both calls go through the same client.
        /// </summary>
        private readonly WebApiClient client;

        public WebShop(WebApiClient client)
        {
            this.client = client;
        }

        [Get("WebShop/IsStockAvailable")]
        public async Task<StockAvailability> IsStockAvailableAsync(StockAvailabilityRequest request)
        {
            return await client.SendAsync<StockAvailability>(request);
        }

        /// <summary>
        /// Takes BobOrderData as the request and returns a BobOrderResultModel, as a POST.
        /// </summary>
        [Post("WebShop/Order")]
        public async Task<BobOrderResultModel> OrderAsync(BobOrderData request)
        {
            return await client.SendAsync<BobOrderResultModel>(request);
        }
    }
}
