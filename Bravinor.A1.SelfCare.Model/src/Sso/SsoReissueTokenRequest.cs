/*
 * Request to reissue a token from an AuthTicket, with codes for a missing, expired or unmatched
 * ticket.
 */
namespace Bravinor.A1.SelfCare.Model.Sso
{
    public class SsoReissueTokenRequest
    {
        public const string NoAuthTicket = "NoAuthTicket";
        public const string AuthTicketExpired = "AuthTicketExpired";
        public const string AuthTicketNotMatched = "AuthTicketNotMatched";

        public string AuthTicket { get; set; }
    }
}
