using NORVARIO.SelfCare.App.Extensions;

namespace NORVARIO.SelfCare.App.Enums
{
    /// <summary>
    /// One channel: both names have the value 0.
    /// </summary>
    public enum SmsData
    {
        SmsReceived,

        /// <summary>
        /// The name the SMS receiver sends under; the same channel as SmsReceived.
        /// </summary>
        OtpCode = SmsReceived
    }
}
