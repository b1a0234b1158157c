/*
 * Wraps usage endpoints around one injected WebApiClient. Most methods forward the request and
 * return a typed model, while the csv routes return a raw Stream through GetStreamAsync. The two
 * overview calls ask the client to cache. The detailed call also passes its method name and a
 * query string built from the filter.
 */
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    using Attributes;
    using Model;
    using Model.Usage;

    using Interfaces;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;

    public class Usage : IUsage
    {
        private WebApiClient _client;

        public Usage(WebApiClient client)
        {
            _client = client;
        }

        [Get("Usage/analysis")]
        public async Task<UsageAnalysisModel> GetUsageAnalysisAsync(RequestBase request)
        {
            return await _client.SendAsync<UsageAnalysisModel>(request);
        }

        [Get("Usage/analysis/csv")]
        public async Task<Stream> GetUsageAnalysisCsvAsync(RequestBase request)
        {
            return await _client.GetStreamAsync(request);
        }

        [Get("Usage/analysis/FixedLine")]
        public async Task<UsageAnalysisModel> GetUsageAnalysisFixedLinesAsync(UsageAnalysisRequest request)
        {
            return await _client.SendAsync<UsageAnalysisModel>(request);
        }

        [Get("Usage/overview")]
        public async Task<List<QuickUsageModel>> GetUsageOverviewAsync(RequestBase request)
        {

            // needsCaching: true is set only on the two overview calls in this class; every other
            // call omits it.
            return await _client.SendAsync<List<QuickUsageModel>>(request, needsCaching: true);
        }

        /// <summary>
        /// The route already carries a version=v4 query parameter and ends in '&amp;'. Apart from
        /// that it matches GetUsageOverviewAsync, with the same request and result types.
        /// </summary>
        [Get("Usage/overview?version=v4&")]
        public async Task<List<QuickUsageModel>> GetUsageOverviewGOU4Async(RequestBase request)
        {
            return await _client.SendAsync<List<QuickUsageModel>>(request, needsCaching: true);
        }

        [Get("Usage/mobilepayments")]
        public async Task<MobilePayments> GetUsageMobilePaymentsAsync(UsageMobilePaymentsRequest request)
        {
            return await _client.SendAsync<MobilePayments>(request);
        }

        [Get("Usage/detailed")]
        public async Task<DetailedUsageModel> GetUsageDetailedAsync(DetailedUsageFilter request)
        {
            // The two extra arguments are this method's own name and the filter rendered as a
            // query string. The csv variant below sends the same filter type without them.
            return await _client.SendAsync<DetailedUsageModel>(request, nameof(GetUsageDetailedAsync), ModelExtensions.ToQueryString(request));
        }

        [Get("Usage/detailed/csv")]
        public async Task<Stream> GetUsageDetailedCsvAsync(DetailedUsageFilter request)
        {
            return await _client.GetStreamAsync(request);
        }

        [Get("Usage/detailedUnmasked")]
        public async Task<List<UsageInfo>> GetUsageDetailedUnmaskedAsync(UnmaskedDetailedUsageReqeust request)
        {
            return await _client.SendAsync<List<UsageInfo>>(request);
        }

        [Get("Usage/detailedUnmasked/IsEligible")]
        public async Task UnmaskedDetailedIsServiceEligibleAsync(UnmaskedDetailedUsageReqeust request)
        {
            // Serves only as an eligibility check, so no response body is read. It takes the same
            // request type as GetUsageDetailedUnmaskedAsync.
            await _client.SendAsync(request);
        }

        [Get("PrepaidAccount/status")]
        public async Task<PrepaidQuickUsage> GetPrepaidAccountStatusAsync(PrepaidRequestBase request)
        {
            // The route sits under PrepaidAccount rather than Usage, and the request is a
            // PrepaidRequestBase rather than a RequestBase.
            return await _client.SendAsync<PrepaidQuickUsage>(request);
        }
    }
}
