/*
 * The group owner's service and its integer BillingCycle.
 */
namespace Bravinor.A1.SelfCare.Model.PrepaidGroups
{
    public class Owner 
    {
        public string Service { get; set; }
        public int BillingCycle { get; set; }
    }
}
