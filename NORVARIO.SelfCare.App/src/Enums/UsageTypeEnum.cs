/*
 * Usage categories distinguished by the app: data, calls, units and messages.
 */
namespace NORVARIO.SelfCare.App.Enums
{
    public enum UsageTypeEnum
    {
        Data,
        Calls,
        Units,
        Messages
    }
}
