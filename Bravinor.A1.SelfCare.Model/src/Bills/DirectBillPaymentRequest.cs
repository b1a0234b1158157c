namespace Bravinor.A1.SelfCare.Model.Bills
{
    /// <summary>
    /// Addresses a direct bill payment; Id fills the {Id} route segment.
    /// </summary>
    public class DirectBillPaymentRequest
    {
        /// <summary>
        /// Id of the direct bill payment.
        /// </summary>
        public string Id { get; set; }
    }
}
