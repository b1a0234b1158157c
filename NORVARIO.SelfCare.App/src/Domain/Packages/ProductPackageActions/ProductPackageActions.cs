namespace NORVARIO.SelfCare.App.Domain.Packages.ProductPackageActions
{
    /// <summary>
    /// The actions a package offers. The app sets and reads none of them, so it holds nothing.
    /// </summary>
    public class ProductPackageActions
    {
    }
}
