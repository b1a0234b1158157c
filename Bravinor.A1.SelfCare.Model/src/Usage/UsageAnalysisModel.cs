/*
 * Holds the per-period usage counters used for usage analysis.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class UsageAnalysisModel
    {
        /// <summary>
        /// The list starts empty rather than null.
        /// </summary>
        public UsageAnalysisModel()
        {
            UsageAnalysisData = new List<UsageCounter>();
        }

        public IList<UsageCounter> UsageAnalysisData { get; set; }
    }
}
