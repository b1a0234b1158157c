using System;
using System.Collections.Generic;
using Bravinor.A1.SelfCare.Model.Common;
using Bravinor.A1.SelfCare.Model.Packages;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Localization;

namespace NORVARIO.SelfCare.App.Domain.Packages
{
    /// <summary>
    /// One package entry; Price is nullable, so a package may carry no price.
    /// </summary>
    public class ProductPackage
    {
        public string ProductPackageName { get; set; }
        public ProductPackageType ProductPackageType { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool CanBuy { get; set; }
        public string Price { get; set; }
        public string Currency { get; set; }
        public string Icon { get; set; }
        public string IconUrl { get; set; }
        public string Colour { get; set; }
        public string Badge { get; set; }
        public string BadgeColour { get; set; }
        public bool ShowAlertIcon { get; set; }
        public bool EnableOneClickActivation { get; set; }
        public string OneClickActivationKey { get; set; }
        public BuyPackageConfiguration BuyPackageConfiguration { get; set; }
        public ProductPackageActions.ProductPackageActions PackageActions { get; set; }

        /// <summary>
        /// A package of the list from the web API's package model. serviceStatus is the status of
        /// the active line: a package can be taken only while the line is "ACTIVE".
        /// </summary>
        public ProductPackage(PackageBaseModel package, string serviceStatus)
        {
            Id = package.Id;
            Name = package.Name;
            Title = package.Name;
            Description = package.Description;
            Price = package.Price;
            GroupId = package.PackageGroupId;
            GroupName = package.Group;
            IsProduct = package.IsProduct;
            IsActive = package.IsActive && string.Equals(serviceStatus, "ACTIVE", StringComparison.OrdinalIgnoreCase);
            IsPremium = package.PackageGroupId != null && package.PackageGroupId == CommonResources.PremiumPackageGroup;
            IsBundle = package is PackagePrepaidModel prepaid && !string.IsNullOrEmpty(prepaid.BundlePrice);
            Disclaimer = package.Disclaimer;
            DisclaimerType = package.DisclaimerType;
            ImpactMessage = package.NotificationMessageAfterChange;
            HtmlCharacteristics = package.HtmlCharacteristics;
            PackagePlan = package is PackagePrepaidModel
                ? PackagePlan.Prepaid
                : package is PackagePostpaidLineUsernameModel ? PackagePlan.PostpaidLineUsername : PackagePlan.Postpaid;
            CanCompare = true;
            TariffFreeMinutes = package.TariffFreeMinutes;
            TariffFreeMessages = package.TariffFreeMessages;
            TariffFreeData = package.TariffFreeData;
            ReferenceDesc = package.ReferenceDesc;
            BundlePrice = (package as PackagePrepaidModel)?.BundlePrice;
            TariffFreeDataEu = (package as PackagePrepaidModel)?.TariffFreeDataEu;
            PriceAfterSmsMms = (package as PackagePrepaidModel)?.PriceAfterSmsMms;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string GroupId { get; set; }
        public string GroupName { get; set; }

        /// <summary>
        /// The user's current package.
        /// </summary>
        public bool IsProduct { get; set; }

        /// <summary>
        /// The package is offered and the line is active, so a change to it is possible.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// A package of the premium group, which is not changed from the list.
        /// </summary>
        public bool IsPremium { get; set; }

        /// <summary>
        /// A prepaid package sold as a bundle (it has a bundle price).
        /// </summary>
        public bool IsBundle { get; set; }

        /// <summary>
        /// The package picked in the list.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Whether the package can be compared with the current one; false when there is no
        /// current package.
        /// </summary>
        public bool CanCompare { get; set; }

        public string Disclaimer { get; set; }
        public DisclaimerType DisclaimerType { get; set; }

        /// <summary>
        /// What changes for the user when they move to this package.
        /// </summary>
        public string ImpactMessage { get; set; }

        /// <summary>
        /// The section heading shown after this package (after the current one: the other
        /// packages).
        /// </summary>
        public string NextSectionName { get; set; }

        public List<HtmlCharacteristics> HtmlCharacteristics { get; set; }
        public PackagePlan PackagePlan { get; set; }

        /// <summary>
        /// The package's characteristics that the details and comparison pages read by name, as
        /// the package list gives them (the last three for prepaid packages only).
        /// </summary>
        public string TariffFreeMinutes { get; set; }
        public string TariffFreeMessages { get; set; }
        public string TariffFreeData { get; set; }
        public string ReferenceDesc { get; set; }
        public string BundlePrice { get; set; }
        public string TariffFreeDataEu { get; set; }
        public string PriceAfterSmsMms { get; set; }
    }
}
