/*
 * Adds a masked MSISDN or email string to the one-time verification response.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class ResetPasswordOneTimePasswordResponse : OneTimeVerificationResponse
    {
        public string MaskedMsisdnOrEmail { get; set; }
    }
}
