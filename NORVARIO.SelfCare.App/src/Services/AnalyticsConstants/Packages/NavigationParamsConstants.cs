namespace NORVARIO.SelfCare.App.Services.AnalyticsConstants.Packages
{
    /// <summary>
    /// Navigation parameter keys of the package details page. The values are the literal keys
    /// the other pages send.
    /// </summary>
    public static class NavigationParamsConstants
    {
        public const string PackageId = "PackageId";
        public const string PackagePlan = "PackagePlan";
        public const string ProductPackage = "ProductPackage";
    }
}
