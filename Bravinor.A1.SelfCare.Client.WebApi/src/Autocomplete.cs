/*
 * Offers two lookups, addresses and citizenships, each forwarding its request unchanged to the
 * shared WebApiClient and returning the typed result; the route for each is set only by the
 * attribute on its method.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Autocomplete;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Autocomplete : IAutocomplete
    {
        private readonly WebApiClient client;

        public Autocomplete(WebApiClient client)
        {
            this.client = client;
        }

        [Get("Autocomplete/Address")]
        public async Task<Addresses> AddressAsync(AddressRequest request)
        {
            var response = await client.SendAsync<Addresses>(request);
            return response;
        }

        [Get("Autocomplete/Citizenship")]
        public async Task<CitizenshipsModel> CitizenshipAsync(CitizenshipRequest request)
        {
            var response = await client.SendAsync<CitizenshipsModel>(request);
            return response;
        }
    }
}
