/*
 * Request to delete the mailbox with the given email; ToString adds it to the base log text.
 */
using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudDeleteMailboxRequest : RequestBase
    {
        public string Email { get; set; }

        public override string ToString()
        {
            return string.Format("{0} Email:{1}", base.ToString(), Email);
        }

    }
}
