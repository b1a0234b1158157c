/*
 * Carries a new password together with the SMS code and verification id that authorize the reset.
 * It also holds string codes for SMS verification failures and password validation failures.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class ResetPasswordRequest
    {
        public const string SmsVerificationNotFound = "SmsVerificationNotFound";
        public const string MsisdnForbiden = "MsisdnForbiden";
        public const string SmsCodeExpired = "SmsCodeExpired";
        public const string WrongSmsVerificationCode = "WrongSmsVerificationCode";

        public const string NotEmptyError = "notempty_error";
        public const string LengthError = "length_error";
        public const string InvalidCharacters = "InvalidCharacters";

        public string NewPassword { get; set; }

        public string SmsCode { get; set; }

        public long SmsVerificationId { get; set; }

        public override string ToString()
        {
            // Masks SmsCode and leaves out NewPassword, so only SmsVerificationId appears in the
            // log text.
            return string.Format("SmsCode: ###, SmsVerifcationId: {0}", this.SmsVerificationId);
        }
    }
}
