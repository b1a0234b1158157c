/*
 * Request to check an email and a username on top of the base request; ToString logs both.
 */
using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CheckEmailAddressRequest : RequestBase
    {
        public string Email { get; set; }
        public string Username { get; set; }

        public override string ToString()
        {
            return string.Format("{0} Email:{1}, Username:{2}", base.ToString(), Email, Username);
        }
    }
}
