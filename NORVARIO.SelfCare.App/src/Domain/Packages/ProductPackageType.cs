namespace NORVARIO.SelfCare.App.Domain.Packages
{
    /// <summary>
    /// The kind of a product package. The app sets and reads no kind, so none is named.
    /// </summary>
    public enum ProductPackageType
    {
    }
}
