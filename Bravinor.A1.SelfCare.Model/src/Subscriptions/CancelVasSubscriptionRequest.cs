/*
 * Request to cancel one VAS subscription by its PurchaseId.
 */
namespace Bravinor.A1.SelfCare.Model.Subscriptions
{
    public class CancelVasSubscriptionRequest : RequestBase
    {
        public long PurchaseId { get; set; }

        public override string ToString()
        {
            // Puts the PurchaseId after the base request text.
            return string.Format("{0}, PurchaseId: {1}", base.ToString(), PurchaseId);
        }
    }
}
