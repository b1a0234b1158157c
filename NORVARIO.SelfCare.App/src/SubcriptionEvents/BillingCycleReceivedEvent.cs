using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the billing cycle was loaded.
    /// </summary>
    public class BillingCycleReceivedEvent : PubSubEvent
    {
    }
}
