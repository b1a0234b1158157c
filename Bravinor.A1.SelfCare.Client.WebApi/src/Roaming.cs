/*
 * Looks up roaming operators, prices and countries from the Web API. Each lookup is a Get that
 * returns a list model through the readonly client set at construction.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Roaming;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Roaming : IRoaming
    {
        private readonly WebApiClient client;

        public Roaming(WebApiClient client)
        {
            this.client = client;
        }

        [Get("Roaming/Operators")]
        public async Task<List<Operator>> GetRoamingOperatorsAsync(OperatorRequest request)
        {
            return await client.SendAsync<List<Operator>>(request);
        }

        [Get("Roaming/Prices")]
        public async Task<List<RoamingPrice>> GetRoamingPricesAsync(RoamingPriceRequest request)
        {
            return await client.SendAsync<List<RoamingPrice>>(request);
        }

        [Get("Roaming/Countries")]
        public async Task<List<Country>> GetRoamingCountriesAsync()
        {
            // Countries need no request object, so this calls the parameterless SendAsync
            // overload; the call passes nothing beyond the result type.
            return await client.SendAsync<List<Country>>();
        }
    }
}
