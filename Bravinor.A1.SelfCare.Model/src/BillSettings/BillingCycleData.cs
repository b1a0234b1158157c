/*
 * One selectable billing cycle: its id, day, description, selection flag and one-time fee.
 * Description starts empty instead of null.
 */
namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class BillingCycleData
    {
        public BillingCycleData()
        {
            Description = string.Empty;
        }

        public string BillingCycleId { get; set; }

        public int BillingCycleDay { get; set; }
        public string Description { get; set; }

        public bool IsSelected { get; set; }

        public string OneTimeFee { get; set; }
    }
}
