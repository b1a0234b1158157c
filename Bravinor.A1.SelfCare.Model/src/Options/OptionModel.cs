/*
 * Extends PackageAndOptionBaseModel with option-specific price texts, a numeric bundle price,
 * flags, an optional expiry date and a PromotionId.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class OptionModel: PackageAndOptionBaseModel
    {
        /// <summary>
        /// Only these three strings start empty; every other string property stays null until set.
        /// </summary>
        public OptionModel()
        {
            ShortDescription = string.Empty;
            Tariff = string.Empty;
            PriceAfterSmsMms = string.Empty;
        }

        public string Tariff { get; set; }

        public string PriceAfterSmsMms { get; set; }
        public bool CancelationDisabled { get; set; }
        public string ShortDescription { get; set; }
        public string AmisSafeOptionMapping { get; set; }
        public string ForeignCountriesSelected { get; set; }
        public double BundlePriceNumber { get; set; }
        /// <summary>
        /// Nullable, so an option without an expiry leaves it null.
        /// </summary>
        public DateTime? ExpiryDate { get; set; }
        public bool PreventDeactivation { get; set; }
        public bool PackageDiscount { get; set; }
        public bool HasPackageDiscount { get; set; }
        public string ChangeDisclaimer { get; set; }
        public string PromotionId { get; set; }
    }
}
