/*
 * Exposes the single N2 search call through IN2: it sends an N2SearchRequest with auth: false and
 * returns the list of integers the client gives back.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bob;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class N2 : IN2
    {
        private readonly WebApiClient client;

        public N2(WebApiClient client)
        {
            this.client = client;
        }

        [Get("N2/Search")]
        public async Task<List<int>> SearchAsync(N2SearchRequest request)
        {
            return await client.SendAsync<List<int>>(request, auth: false);
        }
    }
}
