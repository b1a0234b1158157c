/*
 * Loads branch offices as a list of Spot with a parameterless GET on the injected WebApiClient,
 * sending no request object.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.BranchOffices;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class BranchOffices : IBranchOffices
    {
        private readonly WebApiClient _webApiClient;

        public BranchOffices(WebApiClient webApiClient)
        {
            _webApiClient = webApiClient;
        }

        [Get("BranchOffices")]
        public async Task<List<Spot>> GetBranchOffices()
        {
            return await _webApiClient.SendAsync<List<Spot>>(); 
        }
    }
}
