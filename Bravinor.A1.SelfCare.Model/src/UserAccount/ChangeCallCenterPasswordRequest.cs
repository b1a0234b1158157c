/*
 * Carries the old and new call-center password, with string codes for a length failure and a wrong
 * old password. The values are kept as spelled.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class ChangeCallCenterPasswordRequest
    {
        public const string LengthError = "length_error";

        public const string IncorectOldPassword = "IncorectOldPassword";

        public string OldPassword { get; set; }

        public string NewPassword { get; set; }
    }
}
