namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;

    using Bravinor.A1.SelfCare.Model;
    using Bravinor.A1.SelfCare.Model.UsageOverview;

    /// <summary>
    /// Interface to define methods for widget usage overview.
    /// </summary>
    public interface IUsageOverview
    {
        /// <summary>
        /// Gets the open usage.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<OpenUsageOverviewResponse> GetOpenUsageAsync(GetOpenUsageOverviewRequest request);

        /// <summary>
        /// The asynchronous method GetOpenUsage.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<bool> GetOpenUsageAsyncAsync(GetOpenUsageOverviewAsyncRequest request);

        /// <summary>
        /// Gets the usage analysis overview.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<UsageAnalysisOverviewResponse> GetUsageAnalysisOverviewAsync(GetUsageAnalysisOverviewRequest request);

        /// <summary>
        /// Gets the usage analysis overview.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<bool> GetUsageAnalysisOverviewAsyncAsync(GetUsageAnalysisOverviewAsyncRequest request);

        /// <summary>
        /// Gets the usage analysis overview export.
        /// </summary>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<List<AnalysisUsageOverview>> GetUsageAnalysisOverviewExportAsync();

        /// <summary>
        /// Gets the usage analysis overview export csv.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<Stream> GetUsageAnalysisOverviewExportCsvAsync(RequestBase request);

        /// <summary>
        /// Gets the open usage.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<Stream> OpenUsageCsvAsync(GetOpenUsageOverviewRequest request);

        /// <summary>
        /// Gets the usage for export csv.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<Stream> GetUsageForExportCsvAsync(RequestBase request);

        /// <summary>
        /// Gets the bindings for export csv.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<Stream> GetBindingsForExportCsvAsync(RequestBase request);
    }
}
