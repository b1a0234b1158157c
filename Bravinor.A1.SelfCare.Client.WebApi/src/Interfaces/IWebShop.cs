namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    using System.Threading.Tasks;

    using Bravinor.A1.SelfCare.Model.Bob;
    using Bravinor.A1.SelfCare.Model.Bob.WebShop;
    using Bravinor.A1.SelfCare.Model.ProductInformation;

    /// <summary>
    /// The i web shop.
    /// </summary>
    public interface IWebShop
    {
        /// <summary>
        /// The is stock available async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<StockAvailability> IsStockAvailableAsync(StockAvailabilityRequest request);

        /// <summary>
        /// The order async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<BobOrderResultModel> OrderAsync(BobOrderData request);
    }
}
