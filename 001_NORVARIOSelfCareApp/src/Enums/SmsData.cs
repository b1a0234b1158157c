using NORVARIO.SelfCare.App.Extensions;

namespace NORVARIO.SelfCare.App.Enums
{
    /// <summary>
    /// Only one member, so its value is 0.
    /// </summary>
    public enum SmsData
    {
        SmsReceived
    }
}
