/*
 * Defines the sort keys accepted by the usage analysis overview, and the paged request that
 * carries the chosen key, sort direction and period. New requests default to the Service key,
 * sorted descending.
 */
namespace Bravinor.A1.SelfCare.Model.UsageOverview
{
    public class SupremeAdminAnalysisOrderBy
    {
        /// <summary>
        /// The Service key's value is "msisdn", not "service". A request must send this exact text
        /// for UsageAnalysisPeriod to sort by service.
        /// </summary>
        public const string Service = "msisdn";
        public const string CallsInternal = "callsInternal";
        public const string CallsExternal = "callsExternal";
        public const string CallsStacionary = "callsStacionary";
        public const string CallsInternational = "callsInternational";
        public const string CallsFromOtherCountry = "callsFromOtherCountry";
        public const string Sms = "sms";
        public const string SmsFromOtherCountry = "SmsFromOtherCountry";
        public const string Data = "data";
        public const string DataEU = "dataEU";
    }

    public class GetUsageAnalysisOverviewRequest : Paging
    {
        public GetUsageAnalysisOverviewRequest()
        {
            OrderBy = SupremeAdminAnalysisOrderBy.Service;
            SortOrder = "desc";
        }

        public string Period { get; set; }

        public string OrderBy { get; set; }

        public string SortOrder { get; set; }

        public bool ShowAllItems { get; set; }
    }
}
