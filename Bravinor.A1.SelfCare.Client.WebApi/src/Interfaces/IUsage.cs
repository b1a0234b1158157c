namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;

    using Bravinor.A1.SelfCare.Model;
    using Bravinor.A1.SelfCare.Model.Usage;

    /// <summary>
    /// The
    ///     i usage.
    /// </summary>
    public interface IUsage
    {
        /// <summary>
        /// Gets the usage analysis.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<UsageAnalysisModel> GetUsageAnalysisAsync(RequestBase request);

        /// <summary>
        /// Gets the usage analysis CSV.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<Stream> GetUsageAnalysisCsvAsync(RequestBase request);

        /// <summary>
        /// Gets the usage analysis fixed lines.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<UsageAnalysisModel> GetUsageAnalysisFixedLinesAsync(UsageAnalysisRequest request);

        /// <summary>
        /// Gets the usage overview.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<List<QuickUsageModel>> GetUsageOverviewAsync(RequestBase request);

        /// <summary>
        /// Gets the usage overview.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<List<QuickUsageModel>> GetUsageOverviewGOU4Async(RequestBase request);

        /// <summary>
        /// Gets the prepaid account status.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<PrepaidQuickUsage> GetPrepaidAccountStatusAsync(Bravinor.A1.SelfCare.Model.PrepaidRequestBase request);

        /// <summary>
        /// Gets the usage mobile payments.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<MobilePayments> GetUsageMobilePaymentsAsync(UsageMobilePaymentsRequest request);

        /// <summary>
        /// Gets the usage detailed.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<DetailedUsageModel> GetUsageDetailedAsync(DetailedUsageFilter request);

        /// <summary>
        /// Detailed the usage CSV.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The Task.
        /// </returns>
        Task<Stream> GetUsageDetailedCsvAsync(DetailedUsageFilter request);

        /// <summary>
        /// The get usage detailed unmasked async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<List<UsageInfo>> GetUsageDetailedUnmaskedAsync(Bravinor.A1.SelfCare.Model.Usage.UnmaskedDetailedUsageReqeust request);

        /// <summary>
        /// The unmasked detailed is service eligible async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task UnmaskedDetailedIsServiceEligibleAsync(Bravinor.A1.SelfCare.Model.Usage.UnmaskedDetailedUsageReqeust request);
    }
}
