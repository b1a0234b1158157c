using System;

namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// An invoice whose payment is not yet confirmed, with its amount and dates.
    /// </summary>
    public class UnconfirmedPayment : UnconfirmedPaymentBase
    {
        /// <summary>
        /// Amount of the invoice.
        /// </summary>
        public double Amount { get; set; }

        /// <summary>
        /// Due date.
        /// </summary>
        public DateTime DueDate { get; set; }

        /// <summary>
        /// Value date of the payment.
        /// </summary>
        public string Valutation { get; set; }
    }
}
