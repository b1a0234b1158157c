/*
 * Request to check an HMAC against a raw URL. It has the same error codes as GetTokenHmacRequest
 * but no client field.
 */
using Bravinor.A1.SelfCare.Model;

namespace Bravinor.A1.SelfCare.Model.Auth
{
    public class ValidateHmacRequest
    {
        public const string NotEmptyError = "notempty_error";
        public const string HashWrong = "HashWrong";


        public string RawUrl { get; set; }

        public string Hmac { get; set; }

        public override string ToString()
        {
            return string.Format("RawUrl: {0}, Hmac: {1}",
                RawUrl, Hmac);
        }
    }
}
