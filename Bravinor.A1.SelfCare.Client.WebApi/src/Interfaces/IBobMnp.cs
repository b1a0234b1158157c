/*
 * Declares number-transition calls: validating a donor, checking a user domain, placing the
 * transition order, and fetching a document for it. The order and the document take the same
 * NumberTransitionData, so one filled request can serve both calls.
 */
using Bravinor.A1.SelfCare.Model.Bob;
using Bravinor.A1.SelfCare.Model.Bob.BobSubscription;
using System.IO;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IBobMnp
    {
		Task<NumberTransitionValidation> CheckDonorAsync(NumberTransitionValidationRequest request);

		Task<ActivationResult> CheckUserDomainAsync(CheckUserDomainRequest request);

		Task<BobOrderResultModel> MnpOrderAsync(NumberTransitionData request);

		/// <summary>
		/// Returns the document as a raw Stream rather than a model.
		/// </summary>
		Task<Stream> MnpOrderDocumentAsync(NumberTransitionData request);
    }
}
