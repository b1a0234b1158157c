/*
 * Declares reads and changes of billing settings: bill type, billing cycle, itemized billing and
 * SEPA direct debit. Each Get call takes a RequestBase, and each change takes its own request type
 * and returns an OrderResult. The SEPA calls also cover validating an IBAN to get a BIC and
 * fetching a SEPA document as a Stream.
 */
using System.IO;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.BillSettings;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IBillSettings
    {
        Task<BillSettingsModel> GetBillSettingsAsync(RequestBase request);
        Task<BillTypeModel> GetBillTypeAsync(RequestBase request);
        Task<OrderResult> PutBillTypeAsync(ChangeBillTypeRequest request);
        /// <summary>
        /// The only call here with no request argument.
        /// </summary>
        Task<AutoChangeBillTypeResponse> ChangeBillTypeAutomaticallyToOnlineBillAsync();
        Task<BillingCycleModel> GetBillCycleAsync(RequestBase request);
        Task<OrderResult> PutBillCycleAsync(ChangeBillCycleRequest request);
        Task<BillItemizedModel> GetBillItemizedAsync(RequestBase request);
        Task<OrderResult> PutBillItemizedAsync(ChangeBillItemizedRequest request);
        Task<SepaSettings> GetSepaAsync(RequestBase request);
        /// <summary>
        /// Returns a Task like its neighbours even though its name has no Async suffix.
        /// </summary>
        Task<BicResponse> ValidateIbanAndGetBic(ValidateIbanAndGetBicRequest request);
        Task<OrderResult> ActivateSepaAsync(ChangeSepaRequest request);
        Task<OrderResult> DeactivateSepaAsync(DeactivateSepaRequest request);
        Task<OrderResult> UpdateSepaAsync(ChangeSepaRequest request);
        Task<Stream> GetSepaDocumentAsync(GetSepaDocumentRequest request);
    }
}
