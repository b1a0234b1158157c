/*
 * Holds the original amount and currency of a converted payment, with the exchange rate and fee as
 * numbers and as display text.
 */
namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class ExchangeInfo
    {
        public double OriginalAmount { get; set; }
        public string FormatOriginalAmount { get; set; }
        public string OriginalAmountCurrency { get; set; }
        public double ExchangeRate { get; set; }
        public string ExchangeRateFormated { get; set; }
        public double ExchangeFee { get; set; }
        public string ExchangeFeeFormated { get; set; }
    }
}
