/*
 * Returns a single PukCode string for a registration verification.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class AccountForRegistrationVerificationResponse
    {
        public string PukCode { get; set; }
    }
}
