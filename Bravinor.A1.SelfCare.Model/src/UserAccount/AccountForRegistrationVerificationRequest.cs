/*
 * Registration verification request identified by Msisdn, with a ToString that prints it and error
 * codes whose values also appear in the SMS verification request types.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class AccountForRegistrationVerificationRequest
    {
        public string Msisdn { get; set; }

        public override string ToString()
        {
            return string.Format("Msisdn: {0}", Msisdn);
        }

        public const string WrongDomain = "WrongDomain";
        public const string ServiceNotUnique = "ServiceNotUnique";
        public const string NonObratraDomain = "NonObratraDomain";
        public const string ServiceNotFound = "ServiceNotFound";
    }
}
