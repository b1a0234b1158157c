/*
 * Exposes the parental control endpoints as thin async calls on a shared WebApiClient: slaves,
 * time blocks, data blocking, domain and category filtering, global blocking and VPN data. Most
 * features come as a Get/Post pair on the same route. The Get takes a plain RequestBase and
 * returns the current setting, and the Post sends a dedicated request type. Most setters return a
 * bare Task with no body to inspect; SetFilteringAsync instead returns a FilteringResponse.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.ParentalControl;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class ParentalControl : IParentalControl
    {
        /// <summary>
        /// Set once in the constructor and used by every call. With no null check, a null client
        /// fails on the first call rather than here.
        /// </summary>
        private WebApiClient client;
        public ParentalControl(WebApiClient client)
        {
            this.client = client;
        }
        /// <summary>
        /// Returns a list of plain strings rather than a model type, so each entry is exactly
        /// whatever the API sends.
        /// </summary>
        [Get("ParentalControl/Slaves")]
        public async Task<List<string>> GetSlavesForMasterAsync(RequestBase request)
        {
            return await client.SendAsync<List<string>>(request);
        }
        [Post("ParentalControl/Slaves")]
        public async Task SetSlavesForMasterAsync(SetSlavesRequest request)
        {
            await client.SendAsync(request);
        }
        [Get("ParentalControl/TimeBlock")]
        public async Task<List<TimeBlock>> GetTimeBlockAsync(RequestBase request)
        {
            return await client.SendAsync<List<TimeBlock>>(request);
        }
        [Post("ParentalControl/TimeBlock")]
        public async Task AddTimeBlockAsync(AddTimeBlockRequest request)
        {
            await client.SendAsync(request);
        }
        [Get("ParentalControl/BlockData")]
        public async Task<BlockDataResponse> GetBlockDataOptionAsync(RequestBase request)
        {
            return await client.SendAsync<BlockDataResponse>(request);
        }
        [Post("ParentalControl/BlockData")]
        public async Task SetBlockDataOptionAsync(SetBlockDataRequest request)
        {
            await client.SendAsync(request);
        }
        [Get("ParentalControl/DomainFiltering")]
        public async Task<List<DomainFilter>> GetDomainFilteringAsync(RequestBase request)
        {
            return await client.SendAsync<List<DomainFilter>>(request);
        }
        [Post("ParentalControl/DomainFiltering")]
        public async Task SetDomainFilteringAsync(SetDomainFilteringRequest request)
        {
            await client.SendAsync(request);
        }
        [Get("ParentalControl/PossibleSlaves")]
        public async Task<List<string>> GetPossibleSlavesForMasterAsync(RequestBase request)
        {
            return await client.SendAsync<List<string>>(request);
        }
        /// <summary>
        /// Global blocking has no single setter. This call reads the state, and two separate Post
        /// routes switch it on or off; each of those takes only a RequestBase, so the route alone
        /// selects the action.
        /// </summary>
        [Get("ParentalControl/InquiryGlobalBlocking")]
        public async Task<InquiryBlockingResponse> InquiryGlobalBlockingAsync(RequestBase request)
        {
            return await client.SendAsync<InquiryBlockingResponse>(request);
        }
        [Post("ParentalControl/AddGlobalBlocking")]
        public async Task AddGlobalBlockingAsync(RequestBase request)
        {
            await client.SendAsync(request);
        }
        [Post("ParentalControl/RemoveGlobalBlocking")]
        public async Task RemoveGlobalBlockingAsync(RequestBase request)
        {
            await client.SendAsync(request);
        }
        [Get("ParentalControl/Filtering")]
        public async Task<FilteringResponse> GetFilteringAsync(RequestBase request)
        {
            return await client.SendAsync<FilteringResponse>(request);
        }
        /// <summary>
        /// Unlike the other Post setters here, this one returns a FilteringResponse, the same type
        /// GetFilteringAsync reads, so the reply can be handled with the same model as the Get.
        /// </summary>
        [Post("ParentalControl/Filtering")]
        public async Task<FilteringResponse> SetFilteringAsync(SetFilteringRequest request)
        {
            return await client.SendAsync<FilteringResponse>(request);
        }
        [Get("ParentalControl/GetVpnData")]
        public async Task<VpnDataResponse> GetVpnDataAsync(RequestBase request)
        {
            return await client.SendAsync<VpnDataResponse>(request);
        }

        [Get("ParentalControl/GetVpnUsage")]
        public async Task<VpnUsage> GetVpnUsageAsync(RequestBase request)
        {
            return await client.SendAsync<VpnUsage>(request);
        }

        /// <summary>
        /// Unlike the other two VPN calls, this one takes its own ToggleVpnRequest instead of a
        /// plain RequestBase.
        /// </summary>
        [Get("ParentalControl/ToggleVpn")]
        public async Task<ToggleVpnResponse> ToggleVpnAsync(ToggleVpnRequest request)
        {
            return await client.SendAsync<ToggleVpnResponse>(request);
        }

    }
}
