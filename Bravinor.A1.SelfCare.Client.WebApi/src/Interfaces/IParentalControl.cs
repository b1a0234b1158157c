/*
 * Declares async access to parental-control settings: slave lines for a master, time blocks, data
 * blocking, domain and content filtering, global blocking and VPN. Most features pair a Get that
 * takes a RequestBase with a Set or Add that takes a feature-specific request and returns a bare
 * Task.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.ParentalControl;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IParentalControl
    {
        #region GetSlavesForMasterAsync

        /// <summary>
        /// Slaves come back as plain strings, the same shape GetPossibleSlavesForMasterAsync
        /// returns.
        /// </summary>
        Task<List<string>> GetSlavesForMasterAsync(Model.RequestBase request);

        #endregion

        #region SetSlavesForMasterAsync

        Task SetSlavesForMasterAsync(SetSlavesRequest request);

        #endregion

        #region GetTimeBlockAsync

        Task<List<TimeBlock>> GetTimeBlockAsync(Model.RequestBase request);

        #endregion

        #region AddTimeBlockAsync

        Task AddTimeBlockAsync(AddTimeBlockRequest request);

        #endregion

        #region GetBlockData

        Task<BlockDataResponse> GetBlockDataOptionAsync(Model.RequestBase request);

        #endregion

        #region SetBlockDataOptionAsync

        Task SetBlockDataOptionAsync(SetBlockDataRequest request);

        #endregion

        #region GetDomainFilteringAsync

        Task<List<DomainFilter>> GetDomainFilteringAsync(Model.RequestBase request);

        #endregion

        #region SetDomainFilteringAsync

        Task SetDomainFilteringAsync(SetDomainFilteringRequest request);

        #endregion

        #region GetPossibleSlavesForMasterAsync

        Task<List<string>> GetPossibleSlavesForMasterAsync(Model.RequestBase request);

        #endregion

        #region InquiryGlobalBlockingAsync

        Task<InquiryBlockingResponse> InquiryGlobalBlockingAsync(Model.RequestBase request);

        #endregion

        #region AddGlobalBlockingAsync

        /// <summary>
        /// Adding and removing global blocking take only a RequestBase and return no data.
        /// InquiryGlobalBlockingAsync returns an InquiryBlockingResponse for the same request type.
        /// </summary>
        Task AddGlobalBlockingAsync(Model.RequestBase request);

        #endregion

        #region RemoveGlobalBlockingAsync

        Task RemoveGlobalBlockingAsync(Model.RequestBase request);

        #endregion

        #region GetFilteringAsync

        Task<FilteringResponse> GetFilteringAsync(Model.RequestBase request);

        #endregion

        #region SetFilteringAsync

        /// <summary>
        /// Unlike the other setters here, this returns a FilteringResponse, the same type
        /// GetFilteringAsync returns.
        /// </summary>
        Task<FilteringResponse> SetFilteringAsync(SetFilteringRequest request);

        #endregion
                
        #region GetVpnDataAsync
        Task<VpnDataResponse> GetVpnDataAsync(Model.RequestBase request);

        #endregion

        #region GetVpnUsageAsync
        Task<VpnUsage> GetVpnUsageAsync(Model.RequestBase request);
        #endregion

        #region ToggleVpnAsync

        /// <summary>
        /// The only VPN member that takes a change request; it returns a ToggleVpnResponse rather
        /// than a bare Task.
        /// </summary>
        Task<ToggleVpnResponse> ToggleVpnAsync(ToggleVpnRequest request);
        #endregion
    }
}
