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
        public decimal? Price { get; set; }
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
    }
}
