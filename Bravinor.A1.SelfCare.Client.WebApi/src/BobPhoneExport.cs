/*
 * Fetches the phone export list with a parameterless GET on the injected WebApiClient; no request
 * object is sent, so the route attribute alone identifies the call.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bob;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class BobPhoneExport : IBobPhoneExport
    {
        private readonly WebApiClient client;

        public BobPhoneExport(WebApiClient client)
        {
            this.client = client;
        }

        [Get("BobPhoneExport")]
        public async Task<List<PhoneExport>> ExportPhonesAsync()
        {
            return await client.SendAsync<List< PhoneExport>>();
        }
    }
}
