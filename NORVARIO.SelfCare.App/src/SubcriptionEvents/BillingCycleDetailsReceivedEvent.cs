using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the billing cycle details were loaded.
    /// </summary>
    public class BillingCycleDetailsReceivedEvent : PubSubEvent
    {
    }
}
