/*
 * Request for a login URL, giving the BackUrl, a client id and an optional redirect type.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Sso
{
    public class LoginRequestRequest
    {
        public const string InvalidUrlFormat = "InvalidUrlFormat";

        public string BackUrl { get; set; }
        public string ClientId { get; set; }
        public RedirectType? RedirectType { get; set; }

        /// <summary>
        /// Logs ClientId under the label ApplicationId and leaves RedirectType out.
        /// </summary>
        public override string ToString()
        {
            return "BackUrl: '" + BackUrl + "', ApplicationId: '" + ClientId + "'";
        }
    }
}
