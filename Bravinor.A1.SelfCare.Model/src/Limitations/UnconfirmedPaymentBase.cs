namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// An invoice whose payment is not yet confirmed, by number.
    /// </summary>
    public class UnconfirmedPaymentBase
    {
        /// <summary>
        /// Number of the invoice.
        /// </summary>
        public string InvoiceNumber { get; set; }
    }
}
