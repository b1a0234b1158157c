/*
 * Requests a SIM swap by posting a SimSwapRequest through the shared WebApiClient and returning
 * the SimSwap result the client produces.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using System.Threading.Tasks;
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Sim : ISim
    {
        private readonly WebApiClient _webApiClient;
        public Sim(WebApiClient webApiClient)
        {
            _webApiClient = webApiClient;
        }
        [Post("Sim/Swap")]
        public async Task<SimSwap> SimSwapAsync(SimSwapRequest request)
        {
            return await _webApiClient.SendAsync<SimSwap>(request);
        }
    }
}
