/*
 * Fetches TNPS poll data from two routes that differ only in path. Both take a TnpsRequest and
 * return a TnpsResponseModel through the shared WebApiClient.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Polls;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Polls : IPolls
    {
        /// <summary>
        /// Readonly and set once, so both calls go through the client given at construction.
        /// </summary>
        private readonly WebApiClient _client;

        public Polls(WebApiClient client)
        {
            _client = client;
        }

        [Get("Poll/tnpspoll")]
        public async Task<TnpsResponseModel> GetTnpsPoll(TnpsRequest request)
        {
            return await _client.SendAsync<TnpsResponseModel>(request);
        }

        [Get("Poll/tnpspollanonymous")]
        public async Task<TnpsResponseModel> GetTnpsPollAnonymous(TnpsRequest request)
        {
            return await _client.SendAsync<TnpsResponseModel>(request);
        }
    }
}
