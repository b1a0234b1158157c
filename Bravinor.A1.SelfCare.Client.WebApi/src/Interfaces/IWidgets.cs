namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    using System.Threading.Tasks;

    using Bravinor.A1.SelfCare.Model.ParentalControl;
    using Bravinor.A1.SelfCare.Model.Widgets;

    /// <summary>
    /// The i widgets.
    /// </summary>
    public interface IWidgets
    {
        /// <summary>
        /// The get account overview async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<AccountOverviewResponse> GetAccountOverviewAsync(AccountOverviewRequest request);

        /// <summary>
        /// The toggle vpn data async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<VpnDataResponse> ToggleVpnDataAsync(ToggleVpnDataRequest request);

        /// <summary>
        /// The get vpn usage for widget async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<VpnUsage> GetVpnUsageForWidgetAsync(VpnUsageRequest request);
    }
}
