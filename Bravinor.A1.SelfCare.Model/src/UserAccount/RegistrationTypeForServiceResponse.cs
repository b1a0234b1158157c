/*
 * Returns the verification channel to use for registration, together with a PUK code.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class RegistrationTypeForServiceResponse
    {
        public RegistrationVerificationChannel RegistrationVerificationChannel { get; set; }

        public string PukCode { get; set; }
    }
}
