/*
 * Holds the bill, user and subscriber email addresses, each with a changeable flag. Only the bill
 * address has a visibility flag. A disclaimer text goes with address changes.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class EmailAddressesData
    {
        public string BillEmailAddress { get; set; }

        public bool BillEmailAddressChangeable { get; set; }

        public bool BillEmailAddressVisible { get; set; }

        public string UserEmailAddress { get; set; }

        public bool UserEmailAddressChangeable { get; set; }

        public string SubscriberEmailAddress { get; set; }

        public bool SubscriberEmailAddressChangeable { get; set; }

        public string EmailAddressChangeDisclaimer { get; set; }
    }
}
