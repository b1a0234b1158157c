/*
 * Describes one mailbox choice with text fields for price and inbox size, plus IsDefault;
 * Description and Desc are separate properties.
 */
namespace Bravinor.A1.SelfCare.Model.Packages
{
    public class MailboxModel
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public string Desc { get; set; }
        public string Price { get; set; }
        public string InboxSize { get; set; }
        public string InboxSizeDesc { get; set; }

        public bool IsDefault { get; set; }
    }
}
