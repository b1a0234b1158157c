/*
 * Request to set one email address of the given ChangeEmailType, on top of the RequestBase fields.
 * Its constants are the messages and codes returned when the change is refused.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class EmailChangeRequest : RequestBase
    {
        /// <summary>
        /// A full sentence rather than a short code. This differs from the code-and-description
        /// pairs below, so consumers that match on codes cannot treat it the same way.
        /// </summary>
        public const string UserIsNotAllowed = "User is not allowed to change email address.";

        public const string InvalidEmailAddressType = "InvalidEmailAddressType";
        public const string InvalidEmailAddressTypeDescription = "Email address type not supported.";

        public const string InvalidEmailAddress = "InvalidEmailAddress";
        public const string InvalidEmailAddressDescription = "Invalid email address.";

        public ChangeEmailType AddressType { get; set; }

        public string EmailAddress { get; set; }

        public override string ToString()
        {
            // Puts base.ToString() first and then writes the email address unmasked into the log
            // text.
            return string.Format("{0} AddressType:{1}, EmailAddress:{2}", base.ToString(), this.AddressType, this.EmailAddress);
        }
    }
}
