/*
 * List of billing cycles with a disclaimer. A new instance starts with an empty list and
 * IsChangePosible set to true, so a change counts as allowed until it is cleared.
 */
using Bravinor.A1.SelfCare.Model;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class BillingCycleModel
    {
        public BillingCycleModel()
        {
            BillingCycles = new List<BillingCycleData>();
            IsChangePosible = true;
        }

        public bool IsChangePosible { get; set; }

        public string Disclaimer { get; set; }

        public List<BillingCycleData> BillingCycles { get; set; }
    }
}
