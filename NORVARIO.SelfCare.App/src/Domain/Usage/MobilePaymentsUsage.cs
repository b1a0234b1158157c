/*
 * Payments usage whose total and limit are nullable doubles, each possibly absent, plus a
 * currency.
 */
namespace NORVARIO.SelfCare.App.Domain.Usage
{
    public class MobilePaymentsUsage
    {
        public double? TotalAmount { get; set; }
        public double? Limit { get; set; }
        public string Currency { get; set; }
    }
}
