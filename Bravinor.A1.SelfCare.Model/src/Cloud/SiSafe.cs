/*
 * SiSafe selection: chosen offer and product ids, their encoded forms, the email and a post-change
 * message.
 */
namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class SiSafe
    {
        public string SelectedOfferId { get; set; }
        public string EncodedProduct { get; set; }
        public string EncodedOffer { get; set; }
        public string MessageAfterChange { get; set; }
        public string SelectedProductId { get; set; }
        public string Email { get; set; }
    }

}
