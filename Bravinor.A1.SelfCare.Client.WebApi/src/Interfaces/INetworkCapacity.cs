/*
 * Declares one call that returns the network capacity for a NetworkCapacityRequest.
 */
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface INetworkCapacity
    {
        Task<NetworkCapacity> GetNetworkCapacityAsync(NetworkCapacityRequest request);
    }
}
