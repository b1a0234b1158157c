namespace NORVARIO.SelfCare.App.Domain.Packages
{
    /// <summary>
    /// How a package is bought. The app sets and reads none of it, so it holds nothing.
    /// </summary>
    public class BuyPackageConfiguration
    {
    }
}
