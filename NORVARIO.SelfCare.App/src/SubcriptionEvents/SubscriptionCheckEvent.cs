using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the menu was opened, so the subscriptions are to be checked.
    /// </summary>
    public class SubscriptionCheckEvent : PubSubEvent
    {
    }
}
