/*
 * Carries a single user email for the asynchronous usage analysis request.
 */
namespace Bravinor.A1.SelfCare.Model.UsageOverview
{
    public class GetUsageAnalysisOverviewAsyncRequest
    {
        public string UserEmail { get; set; }
    }
}
