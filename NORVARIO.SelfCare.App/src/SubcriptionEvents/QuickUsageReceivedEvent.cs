using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the quick usage was loaded.
    /// </summary>
    public class QuickUsageReceivedEvent : PubSubEvent
    {
    }
}
