/*
 * Kinds of package option change: TV or Fix activation and deactivation, or Unknown.
 */
namespace NORVARIO.SelfCare.App.Enums
{
    public enum PackageOptionChangeEnum
    {
        Unknown,
        ActivateTv,
        DeactivateTv,
        ActivateFix,
        DeactivateFix
    }
}
