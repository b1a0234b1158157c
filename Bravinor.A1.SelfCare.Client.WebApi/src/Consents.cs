/*
 * Consent calls sharing one WebApiClient. The eligibility, status and list lookups are GETs that
 * take a ConsentRequest. Saving posts a ConsentList, the same type the list getters return, so a
 * fetched list can be sent back after edits. Quick consents use their own request and result types
 * on a separate route.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Consents;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Consents : IConsents
    {
        private WebApiClient client;

        public Consents(WebApiClient client)
        {
            this.client = client;
        }
    
        [Get("Consents/IsEligible")]
        public async Task<IsEligibleResponse> IsEligibleAsync(ConsentRequest request)
        {
            return await client.SendAsync<IsEligibleResponse>(request);
        }

        [Get("Consents/status")]
        public async Task<ConsentStatus> GetConsentStatusAsync(ConsentRequest request)
        {
            return await client.SendAsync<ConsentStatus>(request);
        }

        [Get("Consents")]
        public async Task<ConsentList> GetConsentsAsync(ConsentRequest request)
        {
            return await client.SendAsync<ConsentList>(request);
        }

        /// <summary>
        /// Uses the same request and result types as GetConsentsAsync; only the Anonymous route
        /// segment distinguishes the two calls.
        /// </summary>
        [Get("Consents/Anonymous")]
        public async Task<ConsentList> GetConsentsAnonymousAsync(ConsentRequest request)
        {
            return await client.SendAsync<ConsentList>(request);
        }

        [Post("Consents")]
        public async Task SaveConsentsAsync(ConsentList request)
        {
            await client.SendAsync(request);
        }
    
        [Get("Consents/Quick")]
        public async Task<QuickConsent> GetQuickConsentsAsync(GetQuickConsentsRequest request)
        {
            return await client.SendAsync<QuickConsent>(request);
        }

        /// <summary>
        /// GET and POST share the Consents/Quick path; saving uses the non-generic SendAsync and
        /// returns nothing.
        /// </summary>
        [Post("Consents/Quick")]
        public async Task SaveQuickConsentsAsync(SaveQuickConsentsRequest request)
        {
            await client.SendAsync(request);
        }
    }
}
