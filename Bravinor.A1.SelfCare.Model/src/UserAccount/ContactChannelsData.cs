/*
 * Reports a ChannelMode for each of four contact channels. It also has flags for whether a change
 * is possible and whether the MSISDN is in a group.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class ContactChannelsData
    {
        public ChannelMode Email { get; set; }

        public ChannelMode Sms { get; set; }

        public ChannelMode Mail { get; set; }

        public ChannelMode Call { get; set; }

        public bool IsChangePossible { get; set; }

        public bool IsMsisdnInGroup { get; set; }
    }
}
