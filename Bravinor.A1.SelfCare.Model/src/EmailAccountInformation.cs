/*
 * Groups the subscriber, user and bill email addresses with a change disclaimer, an encoded model
 * string and a flag for whether an email change is possible.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class EmailAccountInformation
    {
        public string EmailAddressChangeDisclaimer { get; set; }

        public string SubscriberEmailAddress { get; set; }

        public string UserEmailAddress { get; set; }

        public string BillEmailAddress { get; set; }

        public string EncodedModel { get; set; }

        public bool EmailChangePossible { get; set; }
    }
}
