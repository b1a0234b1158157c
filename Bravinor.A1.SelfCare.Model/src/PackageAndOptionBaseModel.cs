/*
 * Shared model for packages and options: identity and grouping, activity and change flags,
 * disclaimer text and kind, encoded product and offer strings, price text, characteristics and
 * points.
 */
using System.Collections.Generic;

using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model
{
    using Model;
    using Model.Packages;

    [System.Serializable]
    public class PackageAndOptionBaseModel
    {
        /// <summary>
        /// Description starts as empty and DisclaimerType as Default; HtmlCharacteristics stays
        /// null until it is assigned.
        /// </summary>
        public PackageAndOptionBaseModel()
        {
            Description = string.Empty;
            DisclaimerType = DisclaimerType.Default;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public string Group { get; set; }

        public string Description { get; set; }

        public bool IsActive { get; set; }

        public bool IsProduct { get; set; }

        public bool ChangePossible { get; set; }

        public string Disclaimer { get; set; }

        public DisclaimerType DisclaimerType { get; set; }

        public string EncodedProduct { get; set; }

        public string EncodedOffer { get; set; }

        /// <summary>
        /// Price and SpecialPrice are kept as strings, not numbers, so no arithmetic is done on
        /// them here.
        /// </summary>
        public string Price { get; set; }

        public string SpecialPrice { get; set; }

        public string PackageSummary { get; set; }

        public List<HtmlCharacteristics> HtmlCharacteristics { get; set; }

        public int PackagePoints { get; set; }

        public bool ActivatedThroughBouquet { get; set; }
    }
}
