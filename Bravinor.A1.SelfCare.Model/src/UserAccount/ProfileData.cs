/*
 * Base personal profile fields, which GetProfileDataResponse extends. GenderError is the code tied
 * to the Gender value.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class ProfileData
    {
        public const string GenderError = "gender_error";

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Gender { get; set; }

        public string Address { get; set; }

        public string PostalCode { get; set; }

        public string PostalAddress { get; set; }
    }
}
