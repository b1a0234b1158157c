/*
 * Provides INetworkCapacity by sending a NetworkCapacityRequest to the NetworkCapacity route
 * through the injected WebApiClient with auth: false. It returns the NetworkCapacity model that
 * comes back.
 */
using System;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Client.Attributes;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class NetworkCapacityFluent : INetworkCapacity
    {
        private readonly WebApiClient _client;

        public NetworkCapacityFluent(WebApiClient client)
        {
            _client = client;
        }

        [Get("NetworkCapacity")]
        public async Task<NetworkCapacity> GetNetworkCapacityAsync(NetworkCapacityRequest request)
        {
            return await _client.SendAsync<NetworkCapacity>(request, auth: false);

        }
    }
}
