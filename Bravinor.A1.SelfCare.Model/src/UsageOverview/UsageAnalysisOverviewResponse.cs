/*
 * Usage analysis response with one analysis period, the selectable period strings, and flags for
 * limits and missing data. PeriodFilter starts as an empty list.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.UsageOverview
{
    public class UsageAnalysisOverviewResponse : ErrorModel
    {
        public UsageAnalysisOverviewResponse()
        {
            PeriodFilter = new List<string>();
        }

        public bool MsisdnLimitExceded { get; set; }

        public bool NotAllDataAvailable { get; set; }

        public UsageAnalysisPeriod Period { get; set; }

        public List<string> PeriodFilter { get; set; }
    }
}
