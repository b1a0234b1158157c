/*
 * Wraps three widget endpoints, account overview, VPN data toggle and VPN usage, each forwarding
 * its request to the injected WebApiClient and returning a typed response.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model.Widgets;
using Bravinor.A1.SelfCare.Model.ParentalControl;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Widgets:IWidgets
    {
        /// <summary>
        /// Assigned only in the constructor and shared by all three methods.
        /// </summary>
        private WebApiClient client;

        public Widgets(WebApiClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// All three methods are marked Post, including the two whose names start with Get.
        /// </summary>
        [Post("Widgets/AccountOverview")]
        public async Task<AccountOverviewResponse> GetAccountOverviewAsync(AccountOverviewRequest request)
        {
            return await client.SendAsync<AccountOverviewResponse>(request);
        }

        [Post("Widgets/ToggleVpnData")]
        public async Task<VpnDataResponse> ToggleVpnDataAsync(ToggleVpnDataRequest request)
        {
            return await client.SendAsync<VpnDataResponse>(request);
        }

        [Post("Widgets/VpnUsage")]
        public async Task<VpnUsage> GetVpnUsageForWidgetAsync(VpnUsageRequest request)
        {
            return await client.SendAsync<VpnUsage>(request);
        }
    }
}
