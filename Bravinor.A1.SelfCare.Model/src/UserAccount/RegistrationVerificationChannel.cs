/*
 * Verification channels run from 0 to 2, and SMS is an alias of 0.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public enum RegistrationVerificationChannel
    {
        SmsCode,
        Puk,
        LineUsernamePassword,
        /// <summary>
        /// Fixed at 99, well outside the 0 to 2 run of the other channels.
        /// </summary>
        RegistrationNotAvailableForServiceType = 99,
        /// <summary>
        /// Same as SmsCode.
        /// </summary>
        SMS = SmsCode
    }
}
