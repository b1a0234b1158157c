/*
 * Request that carries an AuthTicket for sign-on.
 */
namespace Bravinor.A1.SelfCare.Model.Sso
{
    public class SsoLoginRequest
    {
        public string AuthTicket { get; set; }

        /// <summary>
        /// Returns fixed text, so the ticket value never appears in the log.
        /// </summary>
        public override string ToString()
        {
            return "Auth ticket: ###";
        }
    }
}
