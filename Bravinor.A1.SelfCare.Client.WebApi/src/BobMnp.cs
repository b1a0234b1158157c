/*
 * Client-side wrapper for number-transition calls. Each method carries an HTTP verb and relative
 * path in its attribute and hands its request to the shared WebApiClient. The check and order
 * methods return typed models, while the document method returns a raw stream.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bob;
using Bravinor.A1.SelfCare.Model.Bob.BobSubscription;
using System.IO;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class BobMnp : IBobMnp
    {
        /// <summary>
        /// Injected through the constructor and used by all four calls; the class keeps no other
        /// state.
        /// </summary>
        private readonly WebApiClient client;

        public BobMnp(WebApiClient client)
        {
            this.client = client;
        }

        [Post("BobMnp/CheckDonor")]
        public async Task<NumberTransitionValidation> CheckDonorAsync(NumberTransitionValidationRequest request)
        {
            return await client.SendAsync<NumberTransitionValidation>(request);
        }

        [Post("BobMnp/CheckUserDomain")]
        public async Task<ActivationResult> CheckUserDomainAsync(CheckUserDomainRequest request)
        {
            return await client.SendAsync<ActivationResult>(request);
        }

        [Post("BobMnp/Order")]
        public async Task<BobOrderResultModel> MnpOrderAsync(NumberTransitionData request)
        {
            return await client.SendAsync<BobOrderResultModel>(request);
        }

        /// <summary>
        /// Takes the same NumberTransitionData as MnpOrderAsync, but GetStreamAsync returns a
        /// Stream to the caller instead of a deserialized model.
        /// </summary>
        [Post("BobMnp/Order/Document")]
        public async Task<Stream> MnpOrderDocumentAsync(NumberTransitionData request)
        {
            return await client.GetStreamAsync(request);
        }
    }
}
