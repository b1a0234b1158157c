namespace NORVARIO.SelfCare.App.Services.AnalyticsConstants.Packages
{
    /// <summary>
    /// Extra package properties a package page may show; the names are the property keys.
    /// </summary>
    public enum AdditionalInfoPackagesEnum
    {
        ShowTariffFreeMinutes,
        ShowTariffFreeMessages,
        ShowTariffFreeData,
        ShowTariffFreeDataEU,
        ShowPriceAfterSmsMms,
        ShowBundlePrice
    }
}
