/*
 * One web hosting entry: name, customer type, expiry date, decimal price with its formatted text,
 * and status.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class WebHostingInfoModel
    {
        public string Name { get; set; }
        public string CustomerType { get; set; }
        public DateTime ExpirationDate { get; set; }
        public decimal Price { get; set; }
        public string PriceFormat { get; set; }
        public string Status { get; set; }
    }
}
