/*
 * Carries a username to check, with codes for a name that is not unique, an empty name and a wrong
 * length.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class VerifyUsernameRequest
    {
        public const string UsernameNotUnique = "UsernameNotUnique";
        public const string NotEmptyError = "notempty_error";
        public const string LengthError = "length_error";

        public string Username { get; set; }

        public override string ToString()
        {
            return string.Format("Username: {0}", this.Username);
        }
    }
}
