/*
 * Holds an amount with its currency and tax.
 */
namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class TotalAmount
    {
        public string Currency { get; set; }
        public double Value { get; set; }
        public double Tax { get; set; }
    }
}
