/*
 * Carries the current and new password plus a refresh token, with string codes for the ways a
 * password change can be rejected. The code values must stay exactly as written, spelling
 * included.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class ChangePasswordRequest
    {
        public const string OldPasswordIncorect = "OldPasswordIncorect";
        public const string NotEmptyError = "notempty_error";
        public const string LengthError = "length_error";
        public const string InvalidCharacters = "InvalidCharacters";

        public string CurrentPassword { get; set; }

        public string NewPassword { get; set; }

        /// <summary>
        /// The token to exchange with new token
        /// </summary>
        public string RefreshToken { get; set; }

        public override string ToString()
        {
            // Returns fixed masked text and no field values, so neither password nor RefreshToken
            // ends up in log output.
            return string.Format("CurrentPassword: ###, NewPassword: ####");
        }
    }
}
