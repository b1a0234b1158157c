/*
 * Declares consent calls: an eligibility check, reading status and consent lists (signed-in or
 * anonymous), saving them, and reading and saving quick consents. SaveConsentsAsync takes the same
 * ConsentList type the getters return, so a fetched list can be edited and passed straight back.
 */
using Bravinor.A1.SelfCare.Model.Consents;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IConsents
    {
		Task<IsEligibleResponse> IsEligibleAsync(ConsentRequest request);

		Task<ConsentStatus> GetConsentStatusAsync(ConsentRequest request);

		Task<ConsentList> GetConsentsAsync(ConsentRequest request);

		Task<ConsentList> GetConsentsAnonymousAsync(ConsentRequest request);

		Task SaveConsentsAsync(ConsentList request);
		Task<QuickConsent> GetQuickConsentsAsync(GetQuickConsentsRequest request);
		Task SaveQuickConsentsAsync(SaveQuickConsentsRequest request);
    }
}
