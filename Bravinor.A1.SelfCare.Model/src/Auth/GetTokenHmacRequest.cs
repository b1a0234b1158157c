/*
 * Token request by client and an HMAC over a raw URL. It carries error-code constants for empty
 * fields and for a hash that does not match, and ToString prints all three fields.
 */
namespace Bravinor.A1.SelfCare.Model.Auth
{
    public class GetTokenHmacRequest
    {
        public const string NotEmptyError = "notempty_error";
        public const string HashWrong = "HashWrong";

        public string Client { get; set; }

        public string RawUrl { get; set; }

        public string Hmac { get; set; }

        public override string ToString()
        {
            return string.Format("Client: {0}, RawUrl: {1}, Hmac: {2}",
                Client, RawUrl, Hmac);
        }
    }
}
