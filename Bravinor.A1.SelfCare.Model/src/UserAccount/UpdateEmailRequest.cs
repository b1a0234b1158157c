/*
 * Carries a new email address. EmailsAreSame is the code for a new address equal to the current
 * one.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class UpdateEmailRequest
    {
        public const string EmailsAreSame = "EmailsAreSame";

        public string Email { get; set; }
    }
}
