/*
 * Runs a single eligibility check. IsUserEligibleAsync sends its request as a Get to
 * "Tribes/UserProfiles/IsUserEligible" through the injected WebApiClient and returns the typed
 * response.
 */
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    using Attributes;
    using Model.Tribes;

    using Interfaces;
    using System.Threading.Tasks;

    public class Tribes : ITribes
    {
        private readonly WebApiClient client;

        public Tribes(WebApiClient client)
        {
            this.client = client;
        }

        [Get("Tribes/UserProfiles/IsUserEligible")]
        public async Task<IsUserEligibleResponse> IsUserEligibleAsync(IsUserEligibleRequest request)
        {
            return await client.SendAsync<IsUserEligibleResponse>(request);
        }
    }
}
