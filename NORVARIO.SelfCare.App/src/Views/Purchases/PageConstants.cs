namespace NORVARIO.SelfCare.App.Views.Purchases
{
    /// <summary>
    /// Names of the package and payment pages, as registered for navigation.
    /// </summary>
    public static class PageConstants
    {
        public const string CurrentPackageDetails = "CurrentPackageDetails";
        public const string DisclaimerTypeEpic = "DisclaimerTypeEpic";
        public const string PackageChangeConfirm = "PackageChangeConfirm";
        public const string PackageComparison = "PackageComparison";
        public const string PaymentSettings = "PaymentSettings";
    }
}
