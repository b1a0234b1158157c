using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the customer profile was loaded.
    /// </summary>
    public class CustomerProfileReceivedEvent : PubSubEvent
    {
    }
}
