/*
 * Entries of the app's menu; MenuItemToColorConverter compares a bound entry against one of these
 * to highlight it.
 */
namespace NORVARIO.SelfCare.App.Enums
{
    public enum MenuItemEnum
    {
        Logout,
        Packages,
        Options,
        Offices,
        Feedback,
        RoamingPricelist,
        QuickView,
        MyPhone,
        Preferences,
        Invoices,
        PaymentSettings,
        NetworkQuality,
        TopUp,
        A1Apps,
        ProfileSettings,
        Tribes,
        Tribes2,
        MgmXmass
    }
}
