/*
 * Reads Epg channels, single programs, categories and packages, and also the Vod listing, through
 * the shared WebApiClient. Some methods take a full request object and others build one from a
 * bare id, while the category and package lists send no request at all. Every result comes back as
 * the typed value awaited from the client.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.EpgAndVod;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class EpgAndVod : IEpgAndVod
    {
        private readonly WebApiClient _webApiClient;

        public EpgAndVod(WebApiClient webApiClient)
        {
            _webApiClient = webApiClient;
        }

        [Get("Epg/Channels")]
        public async Task<List<EpgChannel>> ListEpgChannelsAsync(EpgChannelsRequest request)
        {
            return await _webApiClient.SendAsync<List<EpgChannel>>(request);
        }

        /// <summary>
        /// Wraps the string id in an EpgChannelRequest: for id "101" the client receives a request
        /// whose Id is "101", alongside the {Id} route on the attribute.
        /// </summary>
        [Get("Epg/Channels/{Id}")]
        public async Task<EpgChannel> GetEpgChannelAsync(string id)
        {
            var epgChannelRequest = new EpgChannelRequest
            {
                Id = id
            };

            return await _webApiClient.SendAsync<EpgChannel>(epgChannelRequest);
        }

        /// <summary>
        /// Program ids are longs, unlike the string channel ids, so a value such as 9000000000 fits
        /// here where an int would overflow.
        /// </summary>
        [Get("Epg/Program/{Id}")]
        public async Task<EpgProgramDetails> GetEpgProgramAsync(long id)
        {
            var getProgramRequest = new GetProgramRequest
            {
                Id = id
            };

            return await _webApiClient.SendAsync<EpgProgramDetails>(getProgramRequest);
        }

        [Get("Vod")]
        public async Task<VodResponse> ListVodAsync(VodRequest request)
        {
            return await _webApiClient.SendAsync<VodResponse>(request);
        }

        [Get("Epg/Categories")]
        public async Task<List<string>> GetEpgCategoriesAsync()
        {
            return await _webApiClient.SendAsync<List<string>>();
        }

        [Get("Epg/Packages")]
        public async Task<List<string>> GetEpgPackagesAsync()
        {
            return await _webApiClient.SendAsync<List<string>>();
        }
    }
}
