using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the prepaid account status was loaded.
    /// </summary>
    public class PrepaidAccountDataReceivedEvent : PubSubEvent
    {
    }
}
