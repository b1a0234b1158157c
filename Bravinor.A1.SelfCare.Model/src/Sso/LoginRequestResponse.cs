/*
 * Response that carries the LoginUrl for a login request.
 */
namespace Bravinor.A1.SelfCare.Model.Sso
{
    public class LoginRequestResponse
    {
        public string LoginUrl { get; set; }
    }
}
