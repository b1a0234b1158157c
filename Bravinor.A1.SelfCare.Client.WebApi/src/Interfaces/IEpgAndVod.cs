/*
 * Declares the EPG and VOD lookups: channel lists and single channels, program details, VOD
 * listings, and the category and package name lists.
 */
using Bravinor.A1.SelfCare.Model.EpgAndVod;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IEpgAndVod
    {
        Task<List<EpgChannel>> ListEpgChannelsAsync(EpgChannelsRequest request);
        Task<EpgChannel> GetEpgChannelAsync(string id);
        /// <summary>
        /// Programs are looked up by a long id, while channels use a string id.
        /// </summary>
        Task<EpgProgramDetails> GetEpgProgramAsync(long id);
        Task<VodResponse> ListVodAsync(VodRequest request);
        Task<List<string>> GetEpgCategoriesAsync();
        Task<List<string>> GetEpgPackagesAsync();
    }
}
