namespace Bravinor.A1.SelfCare.Model
{
    /// <summary>
    /// State of an invoice; Payment.IsClosed treats both as closed.
    /// </summary>
    public enum InvoiceStatus
    {
        /// <summary>
        /// Payment is being processed.
        /// </summary>
        PENDING,

        /// <summary>
        /// Paid.
        /// </summary>
        CLOSED
    }
}
