/*
 * Paged filter for the open usage overview, defaulting to service order, descending. ShowAllItems
 * makes OpenUsageOverviewResponse skip paging after sorting.
 */
namespace Bravinor.A1.SelfCare.Model.UsageOverview
{
    public class GetOpenUsageOverviewRequest : Paging
    {
        public GetOpenUsageOverviewRequest()
        {
            OrderBy = "service";
            SortOrder = "desc";
        }

        public string OrderBy { get; set; }

        public string SortOrder { get; set; }

        public bool ShowAllItems { get; set; }
    }
}
