/*
 * One domain: name, customer type, expiry date with a preformatted text, decimal price with its
 * formatted text, and status.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class DomainModel
    {
        public string DomainName { get; set; }

        public string CustomerType { get; set; }

        public DateTime ExpirationDate { get; set; }
        public string ExpirationDateFormat { get; set; }
        public decimal Price { get; set; }
        public string PriceFormat { get; set; }
        public string Status { get; set; }
    }
}
