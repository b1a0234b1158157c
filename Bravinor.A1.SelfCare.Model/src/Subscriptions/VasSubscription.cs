/*
 * One VAS purchase: its id, merchant, descriptions, price, start date, optional last charge date,
 * and flags for cancelable and product.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Subscriptions
{
    public class VasSubscription
    {
        public long PurchaseId { get; set; }
        public string MerchantName { get; set; }
        public string Description { get; set; }
        public string ContentTypeName { get; set; }
        public string ContentTypeDescription { get; set; }
        public double Price { get; set; }
        public DateTime DateOn { get; set; }
        /// <summary>
        /// Nullable, unlike DateOn, so a purchase can have no last charge date.
        /// </summary>
        public DateTime? LastChargeDate { get; set; }
        public bool Cancelable { get; set; }
        public bool IsProduct { get; set; }
    }
}
