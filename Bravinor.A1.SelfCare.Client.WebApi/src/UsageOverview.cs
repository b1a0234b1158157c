/*
 * Wraps usage-overview endpoints around one injected WebApiClient. Open usage and usage analysis
 * each have a typed getter and an "Async" route variant, which takes its own request type and
 * returns only a bool. The export call sends no request object at all. The csv routes return raw
 * Streams from GetStreamAsync.
 */
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    using Attributes;
    using Interfaces;
    using Model;
    using Model.UsageOverview;

    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;

    public class UsageOverview : IUsageOverview
    {
        /// <summary>
        /// The injected client is shared by every method and is readonly, so it is fixed after
        /// construction.
        /// </summary>
        private readonly WebApiClient _client;

        public UsageOverview(WebApiClient client)
        {
            _client = client;
        }

        [Get("UsageOverview/OpenUsage")]
        public async Task<OpenUsageOverviewResponse> GetOpenUsageAsync(GetOpenUsageOverviewRequest request)
        {
            return await _client.SendAsync<OpenUsageOverviewResponse>(request);
        }

        /// <inheritdoc />
        [Get("UsageOverview/OpenUsageAsync")]
        public async Task<bool> GetOpenUsageAsyncAsync(GetOpenUsageOverviewAsyncRequest request)
        {
            // The response is deserialized as a bool rather than as an overview model.
            return await _client.SendAsync<bool>(request);
        }

        [Get("UsageOverview/UsageAnalysis")]
        public async Task<UsageAnalysisOverviewResponse> GetUsageAnalysisOverviewAsync(GetUsageAnalysisOverviewRequest request)
        {
            return await _client.SendAsync<UsageAnalysisOverviewResponse>(request);
        }

        /// <inheritdoc />
        [Get("UsageOverview/UsageAnalysisAsync")]
        public async Task<bool> GetUsageAnalysisOverviewAsyncAsync(GetUsageAnalysisOverviewAsyncRequest request)
        {
            return await _client.SendAsync<bool>(request);
        }

        [Get("UsageOverview/UsageAnalysisExport")]
        public async Task<List<AnalysisUsageOverview>> GetUsageAnalysisOverviewExportAsync()
        {
            // No request object is passed. The client gets only the method name and false, and
            // this is the only call in the class built that way.
            return await _client.SendAsync<List<AnalysisUsageOverview>>(nameof(GetUsageAnalysisOverviewExportAsync), false);
        }

        [Get("UsageOverview/UsageAnalysisExport/csv")]
        public async Task<Stream> GetUsageAnalysisOverviewExportCsvAsync(RequestBase request)
        {
            return await _client.GetStreamAsync(request);
        }

        [Get("UsageOverview/OpenUsage/csv")]
        public async Task<Stream> OpenUsageCsvAsync(GetOpenUsageOverviewRequest request)
        {
            // Uses the same request type and route stem as GetOpenUsageAsync with "/csv" appended,
            // but returns the response as a Stream.
            return await _client.GetStreamAsync(request);
        }

        [Get("UsageOverview/GetUsageForExport/csv")]
        public async Task<Stream> GetUsageForExportCsvAsync(RequestBase request)
        {
            return await _client.GetStreamAsync(request);
        }

        [Get("UsageOverview/GetBindingsForExport/csv")]
        public async Task<Stream> GetBindingsForExportCsvAsync(RequestBase request)
        {
            return await _client.GetStreamAsync(request);
        }
    }
}
