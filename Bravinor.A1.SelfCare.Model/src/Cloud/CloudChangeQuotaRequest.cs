/*
 * Request to change the quota of a mailbox given by email and username; Quota is held as a string.
 */
using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudChangeQuotaRequest : RequestBase
    {
        public string Email { get; set; }
        public string Username { get; set; }
        public string Quota { get; set; }

        public override string ToString()
        {
            return string.Format("{0} Email:{1}, Username:{2}, Quota: {3}", base.ToString(), Email, Username, Quota);
        }

    }
}
