/*
 * Carries a line username and password to check, with codes for a failed check and an empty field.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class VerifyLineusernamePasswordRequest
    {
        public const string WrongLineUsernamePassword = "WrongLineUsernamePassword";

        public const string NotEmptyError = "notempty_error";

        public string LineUsername { get; set; }

        public string Password { get; set; }

        public override string ToString()
        {
            // Logs only LineUsername. Password is never included.
            return string.Format("LineUsername: {0}", this.LineUsername);
        }
    }
}
