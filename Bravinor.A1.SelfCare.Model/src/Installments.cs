/*
 * Describes one instalment plan: total and remaining amounts as decimals, start and end dates,
 * counts of all and remaining instalments, and order status, vendor, tracking, type and device
 * text.
 */
using System;

namespace Bravinor.A1.SelfCare.Model
{
    public class Installments
    {
        public decimal Amount { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime StartDate { get; set; }
        public string OrderStatus { get; set; }
        public string Vendor { get; set; }
        public string TrackingNumber { get; set; }
        public decimal RemainingAmount { get; set; }
        public int NumberOfRemainingInstallments { get; set; }
        public string InstallmentsType { get; set; }
        public string Device { get; set; }
        public int NumberOfAllInstallments { get; set; }
    }
}
