/*
 * Describes one payment or bill entry: account identifiers, the amount as a number and as
 * formatted text, due date and time, creation time, invoice document class, and flags for what the
 * user may do with the bill.
 */
using System;
using System.Globalization;

using Bravinor.A1.SelfCare.Model.Bills;
using Bravinor.A1.SelfCare.Model.Usage;

namespace Bravinor.A1.SelfCare.Model
{
    public class Payment
    {
        public string Ban { get; set; }
        public string Ben { get; set; }
        public string BillId { get; set; }
        public string Month { get; set; }
        public string Service { get; set; }
        public string Status { get; set; }
        public double Amount { get; set; }
        public ExchangeInfo ExchangeInfo { get; set; }
        public string FormatAmount { get; set; }
        public string Year { get; set; }
        public DateTime DueDate { get; set; }
        public TimeSpan DueTime { get; set; }
        public DateTime? CreatedDateTime { get; set; }
        [Obsolete("Use CreatedDateTime instead.")]
        public string CreatedDateTimeString
        {
            // Formats the value as two-digit day, month and year followed by 24-hour time, using
            // the invariant culture; a null CreatedDateTime gives an empty string.
            get { return CreatedDateTime != null ? CreatedDateTime.Value.ToString("dd.MM.yy HH:mm", CultureInfo.InvariantCulture) : string.Empty; }
        }
        public string Eid { get; set; }
        public string Connid { get; set; }
        public InvoiceDocClass InvoiceDocumentClass { get; set; }
        public bool StatusClosed { get; set; }
        public string Description { get; set; }
        public bool ShowDetailsLink { get; set; }

        /// <summary>
        /// Uses only its argument, not this payment's Status or StatusClosed: true for PENDING or
        /// CLOSED, false for any other value.
        /// </summary>
        public bool IsClosed(InvoiceStatus status)
        {
            return status == InvoiceStatus.PENDING || status == InvoiceStatus.CLOSED;
        }

        public bool CanPayBill { get; set; }

        public bool CanViewBill { get; set; }

        public bool CanViewBillSpec { get; set; }
    }
}
