/*
 * Request naming one ContactChannel and the ChannelMode to apply to it, on top of the RequestBase
 * fields.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class ContactChannelChangeRequest : RequestBase
    {
        public ContactChannel ContactChannel { get; set; }

        public ChannelMode NotificationMode { get; set; }

        public override string ToString()
        {
            // Begins with base.ToString(), so the base request's own log text comes before the two
            // channel fields.
            return string.Format("{0} ContactChannel:{1}, NotificationMode:{2}", base.ToString(), this.ContactChannel, this.NotificationMode);
        }
    }
}
