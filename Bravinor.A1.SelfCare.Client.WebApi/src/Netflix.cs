/*
 * Wraps two Netflix web API calls behind INetflix: reading the subscriber and requesting a new
 * activation token. Each call goes through the injected WebApiClient with auth: false.
 */
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Netflix;
using Bravinor.A1.SelfCare.Client.Attributes;
using System.Threading;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Netflix : INetflix
    {
        private readonly WebApiClient _client;

        public Netflix(WebApiClient client)
        {
            _client = client;
        }

        [Get("Netflix/subscriber")]
        public Task<NetflixSubscriber> GetNetflixSubscriber(RequestBase request, CancellationToken cancellationToken = default)
        {
            // Not marked async, so the client's task is returned as is. The caller's await
            // observes its result and any exception it carries.
            return _client.SendAsync<NetflixSubscriber>(request, auth: false);
        }

        [Post("Netflix/subscriber/newToken")]
        public Task<NetflixActivationToken> NewNetflixActivationToken(NewNetflixTokenRequest request, CancellationToken cancellationToken = default)
        {
            return _client.SendAsync<NetflixActivationToken>(request, auth: false);
        }
    }
}
