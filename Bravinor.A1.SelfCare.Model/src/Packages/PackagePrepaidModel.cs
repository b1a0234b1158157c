/*
 * Prepaid package model with bundle price, free units, validity and regular rate texts, plus
 * numeric validity fields, a recurring flag and a numeric price.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Packages
{
    [System.Serializable]
    public class PackagePrepaidModel : PackageBaseModel
    {
        public string BundlePrice { get; set; }
        public string BundleFreeUnits { get; set; }
        public string BundleFreeIntUnits { get; set; }
        public string BundleValidity { get; set; }
        public string BundleMinutesMessages { get; set; }
        public string RegularCalls { get; set; }
        public string RegularCallsOther { get; set; }
        public string RegularSmsAndMms { get; set; }
        public string RegularData { get; set; }
        public bool IsBundle { get; set; }
        public string ImpactMessage { get; set; }
        /// <summary>
        /// ValidityDays and ValiditySeconds are separate values; nothing here keeps them consistent
        /// with each other.
        /// </summary>
        public int ValidityDays { get; set; }
        public long ValiditySeconds { get; set; }
        public bool IsRecurring { get; set; }
        /// <summary>
        /// Holds the price as a double beside the BundlePrice string.
        /// </summary>
        public double BundlePriceNumber { get; set; }
        public string TariffFreeDataEu { get; set; }
        public string PriceAfterSmsMms { get; set; }
        public string CallsOtherMobile { get; set; }
        public string DataAfterFreeAllowance { get; set; }
    }
}
