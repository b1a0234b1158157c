/*
 * Returns a verification code with its numeric id and a LimitedToken string;
 * ResetPasswordOneTimePasswordResponse extends it.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class OneTimeVerificationResponse
    {
        public long VerificationCodeId { get; set; }

        public string VerificationCode { get; set; }

        public string LimitedToken { get; set; }
    }
}
