/*
 * Wraps top-up endpoints around one injected WebApiClient. Transfer and voucher calls come in
 * pairs that share a request type: a Validate route that returns nothing, and a route that returns
 * an OrderResult. The voucher calls also have Anonymous twins, which take their own request type
 * and carry the Anonymous attribute. The bill PDF calls return a raw Stream instead of a typed
 * model.
 */
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    using Attributes;
    using Interfaces;
    using Model;
    using Model.TopUps;

    using System.IO;
    using System.Threading.Tasks;

    public class TopUps : ITopUps
    {
        /// <summary>
        /// Assigned only in the constructor and shared by every method.
        /// </summary>
        private WebApiClient client;

        public TopUps(WebApiClient client)
        {
            this.client = client;
        }

        [Get("TopUps")]
        public async Task<TopUpsModel> GetTopUpsAsync(TopUpsFilter request)
        {
            return await client.SendAsync<TopUpsModel>(request);
        }

        [Post("TopUps/Transfer")]
        public async Task<OrderResult> TopUpTransferAsync(TopUpTransferRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        [Post("TopUps/Transfer/Validate")]
        public async Task TopUpTransferValidateAsync(TopUpTransferRequest request)
        {
            // This validation route is awaited only for completion, so no body reaches the caller.
            // The same TopUpTransferRequest type is what TopUpTransferAsync takes.
            await client.SendAsync(request);
        }

        [Post("TopUps/VoucherAnonymous")]
        [Anonymous]
        public async Task<OrderResult> TopUpVoucherAnonymousAsync(TopUpVoucherAnonymousRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        [Post("TopUps/Voucher")]
        public async Task<OrderResult> TopUpVoucherAsync(TopUpVoucherRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        [Post("TopUps/Voucher/Validate")]
        public async Task TopUpVoucherValidateAsync(TopUpVoucherRequest request)
        {
            await client.SendAsync(request);
        }

        [Post("TopUps/Voucher/ValidateAnonymous")]
        [Anonymous]
        public async Task TopUpVoucherValidateAnonymousAsync(TopUpVoucherAnonymousRequest request)
        {
            await client.SendAsync(request);
        }

        [Post("TopUps/Bill/Pdf")]
        public async Task<Stream> CreateTopUpBillPdfAsync(CreateTopUpBillPdfRequest request)
        {
            // GetStreamAsync hands back the response as a Stream rather than a deserialized model,
            // so the caller reads the PDF content itself.
            return await client.GetStreamAsync(request);
        }

        [Post("TopUps/Bill/PdfAnonymous")]
        [Anonymous]
        public async Task<Stream> CreateTopUpBillPdfAnonymousAsync(CreateTopUpBillPdfAnonymousRequest request)
        {
            return await client.GetStreamAsync(request);
        }

        [Post("TopUps/Concurent/Csv")]
        public async Task<ConcurentCsvResponse> TopUpConcurrentCsv(ConcurrentCsvRequest request)
        {
            return await client.SendAsync<ConcurentCsvResponse>(request);
        }
    }
}
