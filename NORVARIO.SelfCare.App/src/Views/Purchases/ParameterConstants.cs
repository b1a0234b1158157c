/*
 * Keys shared by the package change view models so sender and receiver use the same strings. Each
 * value equals its constant's name, so changing one changes what the receiving side must look up.
 */
namespace NORVARIO.SelfCare.App.Views.Purchases
{
    /// <summary>
    /// Navigation parameter keys of the package change flow (packages, comparison, confirmation).
    /// </summary>
    public static class ParameterConstants
    {
        public const string BillTypeModel = "BillTypeModel";
        /// <summary>
        /// PackageComparisonViewModel sends the compared prepaid package's IsActive here, which is
        /// always true in the branch that sends it.
        /// </summary>
        public const string ChangePossible = "ChangePossible";
        public const string ContractDocumentId = "ContractDocumentId";
        public const string CurrentDisclaimer = "CurrentDisclaimer";
        public const string CurrentPackageId = "CurrentPackageId";
        /// <summary>
        /// Carries the current ProductPackage into PackageComparisonViewModel.
        /// </summary>
        public const string CurrentProductPage = "CurrentProductPage";
        public const string Disclaimer = "Disclaimer";
        public const string ImpactMessage = "ImpactMessage";
        public const string InfoDocumentId = "InfoDocumentId";
        public const string IsCurrentBundle = "IsCurrentBundle";
        public const string IsTargetBundle = "IsTargetBundle";
        public const string PackageId = "PackageId";
        public const string PackageName = "PackageName";
        public const string PackagePlan = "PackagePlan";
        public const string PreContractMessage = "PreContractMessage";
        public const string Price = "Price";
        public const string ProductPackage = "ProductPackage";
    }
}
