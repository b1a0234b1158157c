/*
 * Pairs a service with its list of period usage counters.
 */
using Bravinor.A1.SelfCare.Model.Usage;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.UsageOverview
{
    public class AnalysisUsageOverview
    {
        public string Service { get; set; }
        public List<UsageCounter> Usage { get; set; }
    }
}
