/*
 * Wraps the bill endpoints, all through one shared WebApiClient: listing bills, reading one bill
 * by id in several forms, discount data, the last bill and a payment-delay request. Single-bill
 * calls take a GetBillRequest, or a GetBillDocumentRequest, against routes with an {Id}
 * placeholder. The method chosen decides the format: PDF and document downloads go through
 * GetStreamAsync and return a raw Stream. HTML and CSV come back inside a DocumentResponseModel
 * via SendAsync. The remaining reads return typed models, PaymentDelayAsync returns nothing, and
 * no state is kept besides the client.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Bills;
using Bravinor.A1.SelfCare.Model.Bills.Discounts;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Bills : IBills
    {
        private readonly WebApiClient client;

        public Bills(WebApiClient client)
        {
            this.client = client;
        }

        [Get("Bills")]
        public async Task<BillModel> GetBillsAsync(RequestBase request)
        {
            BillModel response = await client.SendAsync<BillModel>(request);
            return response;
        }

        [Get("Bills/SpecRequestInfos")]
        public async Task<List<SpecReqInfo>> GetBillSpecsRequestInfosAsync(GetBillSpecRequestInfosRequest request)
        {
            // The type argument makes this result a bare List<SpecReqInfo> rather than a wrapper
            // model like the BillModel that GetBillsAsync returns.
            List<SpecReqInfo> response = await client.SendAsync<List<SpecReqInfo>>(request);
            return response;
        }

        [Get("Bills/{Id}")]
        public async Task<BillModel> GetBillAsync(GetBillRequest request)
        {
            BillModel response = await client.SendAsync<BillModel>(request);
            return response;
        }

        [Get("Bills/{Id}/BillQrCode")]
        public async Task<BillPaymentQrCodeModel> GetBillPaymentQrCode(GetBillRequest request)
        {
            BillPaymentQrCodeModel response = await client.SendAsync<BillPaymentQrCodeModel>(request);
            return response;
        }

        [Get("Bills/{Id}/SummedChargeItems")]
        public async Task<BillChargeItemsResponse> GetSummedBillingChargeItems(GetBillRequest request)
        {
            BillChargeItemsResponse response = await client.SendAsync<BillChargeItemsResponse>(request);
            return response;
        }

        [Get("Bills/{Id}/Pdf")]
        public async Task<Stream> GetBillPdfAsync(GetBillRequest request)
        {
            // Stream results are returned unread and undisposed, so the caller owns the stream and
            // must dispose it; the same holds for GetBillDocumentAsync and GetBillSpecPdfAsync.
            Stream response = await client.GetStreamAsync(request);
            return response;
        }

        [Get("Bills/{Id}/Document")]
        public async Task<Stream> GetBillDocumentAsync(GetBillDocumentRequest request)
        {
            // This is the only single-bill call that takes a GetBillDocumentRequest instead of a
            // GetBillRequest.
            Stream response = await client.GetStreamAsync(request);
            return response;
        }

        [Get("Bills/{Id}/Spec/Pdf")]
        public async Task<Stream> GetBillSpecPdfAsync(GetBillRequest request)
        {
            Stream response = await client.GetStreamAsync(request);
            return response;
        }


        [Get("Bills/{Id}/Html")]
        public async Task<DocumentResponseModel> GetBillHtmlAsync(GetBillRequest request)
        {
            // Same request type as the PDF call on this route family, but the result is a
            // DocumentResponseModel from SendAsync rather than a Stream.
            DocumentResponseModel response = await client.SendAsync<DocumentResponseModel>(request);
            return response;
        }


        [Get("Bills/{Id}/Spec/Html")]
        public async Task<DocumentResponseModel> GetBillSpecHtmlAsync(GetBillRequest request)
        {
            DocumentResponseModel response = await client.SendAsync<DocumentResponseModel>(request);
            return response;
        }


        [Get("Bills/{Id}/Spec/Csv")]
        public async Task<DocumentResponseModel> GetBillSpecCsvAsync(GetBillRequest request)
        {
            return await client.SendAsync<DocumentResponseModel>(request);
        }

        /// <summary>
        /// Same request type and result as GetBillSpecCsvAsync; only the Unmasked segment in the
        /// attribute's route differs. Choosing between the two methods chooses between the
        /// Bills/{Id}/Spec/Csv and Bills/Unmasked/{Id}/Spec/Csv routes.
        /// </summary>
        [Get("Bills/Unmasked/{Id}/Spec/Csv")]
        public async Task<DocumentResponseModel> GetUnmaskedBillSpecCsvAsync(GetBillRequest request)
        {
            return await client.SendAsync<DocumentResponseModel>(request);
        }

        [Get("Bills/DiscountGroups")]
        public async Task<DiscountGroupsData> GetDiscountGroupsAsync(RequestBase request)
        {
            return await client.SendAsync<DiscountGroupsData>(request);
        }

        [Get("Bills/DiscountBenefits")]
        public async Task<DiscountBenefitResponse> GetDiscountBenefitsAsync(DiscountBenefitRequest request)
        {
            return await client.SendAsync<DiscountBenefitResponse>(request);
        }

        [Get("Bills/BillLast")]
        public async Task<BillLastModel> GetBillLastAsync(RequestBase request)
        {
            return await client.SendAsync<BillLastModel>(request);
        }

        [Post("Bills/PaymentDelay")]
        public async Task PaymentDelayAsync(RequestBase request)
        {
            // The non-generic SendAsync is awaited and no value is returned, so callers see only
            // completion.
            await client.SendAsync(request);
        }
    }
}
