/*
 * Exposes terms-notification calls on one route, "TermsNotification", split by verb. The Get call
 * reads a TermNotification for a customer tax number request, and the Post call saves one.
 */
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bob;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Terms : ITerms
    {
        private readonly WebApiClient _client;

        public Terms(WebApiClient client)
        {
            _client = client;
        }

        [Get("TermsNotification")]
        public async Task<TermNotification> GetContractTermNotificationByCustomerTaxNumber(GetTermNotificationByCustomerTaxNumberRequest request)
        {
            return await _client.SendAsync<TermNotification>(request);
        }


        [Post("TermsNotification")]
        public async Task SaveContractTermNotification(TermNotification request)
        {
            // The untyped SendAsync overload is awaited only for completion, so nothing is
            // returned to the caller.
            await _client.SendAsync(request);
        }
    }
}
