/*
 * Usage values for one service in one period. UsageAnalysisPeriod sorts services by fixed
 * positions within Usages.
 */
using System;
using System.Collections.Generic;
using Bravinor.A1.SelfCare.Model.Usage;

namespace Bravinor.A1.SelfCare.Model.UsageOverview
{
    public class UsageAnalysisForService
    {
        public string Service { get; set; }

        public DateTime Period { get; set; }

        public List<UsageCharacteristicValue> Usages { get; set; }
    }
}
