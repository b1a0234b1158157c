/*
 * Carries the fields for registering a new user account, along with string codes for each way the
 * input can be rejected. The codes cover uniqueness conflicts, empty or wrong-length fields, email
 * and domain checks, character composition, and limits on dots, dashes and underscores. Callers
 * compare against the values, so every value must stay exactly as written.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class RegisterUserRequest
    {
        /// <summary>
        /// Uniqueness conflicts reported when the username or the service is already taken.
        /// </summary>
        public const string UsernameNotUnique = "UsernameNotUnique";
        public const string ServiceNotUnique = "ServiceNotUnique";

        public const string NotEmptyError = "notempty_error";
        public const string LengthError = "length_error";
        public const string EmailError = "email_error";
        public const string WrongDomain = "WrongDomain";
        public const string InvalidCharacters = "InvalidCharacters";

        /// <summary>
        /// The composition codes mix naming styles: the first two are all lowercase with
        /// underscores, and the third ends in "specialCharacter".
        /// </summary>
        public const string AtleastOneUpercaseLetter = "atleast_one_upercase_letter";
        public const string AtleastOneNumber = "atleast_one_number";
        public const string AtleastOneSpecialCharacter = "atleast_one_specialCharacter";
        public const string NotStartWithDot = "NotStartWithDot";
        public const string NotStartWithDash = "NotStartWithDash";

        /// <summary>
        /// The constant names end in "Allowed", but the values do not, for example "OnlyOneDot".
        /// </summary>
        public const string OnlyOneUnderScoreAllowed = "OnlyOneUnderscore";
        public const string OnlyOneDotAllowed = "OnlyOneDot";
        public const string OnlyOneDashAllowed = "OnlyOneDash";

        public const string NotOnlyNumbers = "NotOnlyNumbers";

        public string Username { get; set; }

        public string Password { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Gender { get; set; }

        public string Email { get; set; }

        public bool Disable2FA { get; set; }

        public override string ToString()
        {
            // The log line includes the user data and the Disable2FA flag but leaves out Password.
            return $"Username: {Username}, FirstName: {FirstName}, LastName:{LastName}, Gender:{Gender}, Email:{Email}, Disable-2FA: {Disable2FA}";
        }
    }
}
