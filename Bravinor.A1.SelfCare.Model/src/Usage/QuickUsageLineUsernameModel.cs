/*
 * Adds the shared error fields to a list of quick usage summaries, one per service.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class QuickUsageLineUsernameModel : ErrorModel
    {
        public IList<QuickUsageModel> QuickUsagesList { get; set; }
    }
}
