namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// Billing details of a customer profile.
    /// </summary>
    public class BillingInformation
    {
        /// <summary>
        /// Address bills are sent to.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Day of the month the billing cycle starts, when known.
        /// </summary>
        public int? BillingCycle { get; set; }
    }
}
