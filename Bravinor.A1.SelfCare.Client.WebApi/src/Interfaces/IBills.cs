/*
 * Declares calls for listing and fetching bills and their specifications in several forms, reading
 * discounts and benefits, and requesting a payment delay. Most single-bill calls take a
 * GetBillRequest, and the output form depends on the method: a BillModel, a QR-code model, summed
 * charge items, a Stream for PDF or document content, or a DocumentResponseModel for HTML and CSV.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Bills;
using Bravinor.A1.SelfCare.Model.Bills.Discounts;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IBills
    {
        Task<BillModel> GetBillsAsync(RequestBase request);

        Task<List<SpecReqInfo>> GetBillSpecsRequestInfosAsync(GetBillSpecRequestInfosRequest request);

        Task<BillModel> GetBillAsync(GetBillRequest request);

        Task<BillPaymentQrCodeModel> GetBillPaymentQrCode(GetBillRequest request);

        Task<BillChargeItemsResponse> GetSummedBillingChargeItems(GetBillRequest request);

        /// <summary>
        /// The PDF variants return a raw Stream, while the HTML and CSV variants return a
        /// DocumentResponseModel.
        /// </summary>
        Task<Stream> GetBillPdfAsync(GetBillRequest request);

        Task<Stream> GetBillSpecPdfAsync(GetBillRequest request);

        Task<DocumentResponseModel> GetBillHtmlAsync(GetBillRequest request);

        Task<DocumentResponseModel> GetBillSpecHtmlAsync(GetBillRequest request);

        Task<DocumentResponseModel> GetBillSpecCsvAsync(GetBillRequest request);

        Task<Stream> GetBillDocumentAsync(GetBillDocumentRequest request);

        /// <summary>
        /// Uses the same GetBillRequest as GetBillSpecCsvAsync and differs only by the unmasked
        /// result.
        /// </summary>
        Task<DocumentResponseModel> GetUnmaskedBillSpecCsvAsync(GetBillRequest request);

        Task<DiscountGroupsData> GetDiscountGroupsAsync(RequestBase request);

        Task<DiscountBenefitResponse> GetDiscountBenefitsAsync(DiscountBenefitRequest request);

        /// <summary>
        /// Returns a bare Task, so the outcome shows only as completion or a fault.
        /// </summary>
        Task PaymentDelayAsync(RequestBase request);
        Task<BillLastModel> GetBillLastAsync(RequestBase request);
    }
}
