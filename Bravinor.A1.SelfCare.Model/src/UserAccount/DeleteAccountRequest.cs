/*
 * Carries the password used to confirm an account deletion, with string codes for an authorization
 * failure and a credential failure.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class DeleteAccountRequest
    {
        public const string UserNotAuthorizedForThisApplication = "UserNotAuthorizedForThisApplication";
        public const string WrongUsernamePassword = "WrongUsernamePassword";

        public string Password { get; set; }
    }
}
