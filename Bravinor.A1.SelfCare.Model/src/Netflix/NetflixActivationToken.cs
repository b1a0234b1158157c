/*
 * Holds an activation token with its expiry, kept as a string, plus sign-up and account recovery
 * URLs.
 */
namespace Bravinor.A1.SelfCare.Model.Netflix
{
    public class NetflixActivationToken
    {
        public string AccountRecoveryUrl { get; set; }
        public string SignUpURL { get; set; }
        public string Token { get; set; }
        public string TokenExpiry { get; set; }

    }
}
