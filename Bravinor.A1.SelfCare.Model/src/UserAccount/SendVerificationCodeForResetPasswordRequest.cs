/*
 * Takes either a username or an MSISDN in one field. The constants are the codes for each reason a
 * verification code cannot be sent.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class SendVerificationCodeForResetPasswordRequest
    {
        /// <summary>
        /// The constant names say "DoesNotExist", while the values say "NotExist".
        /// </summary>
        public const string PhoneNumberDoesNotExist = "PhoneNumberNotExist";
        public const string UsernameDoesNotExist = "UsernameNotExist";
        public const string UserTypeNotAllowed = "UserTypeNotAllowed";

        public string UsernameOrMsisdn { get; set; }

        public override string ToString()
        {
            return string.Format("UsernameOrMsisdn: {0}", this.UsernameOrMsisdn);
        }
    }
}
