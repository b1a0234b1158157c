/*
 * Declares a Netflix subscriber lookup and activation token creation. Both accept an optional
 * CancellationToken that defaults to none, so callers may leave it out.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Netflix;
using System.Threading;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface INetflix
    {
        Task<NetflixSubscriber> GetNetflixSubscriber(RequestBase request, CancellationToken cancellationToken = default);

        Task<NetflixActivationToken> NewNetflixActivationToken(NewNetflixTokenRequest request, CancellationToken cancellationToken = default);
    }
}
