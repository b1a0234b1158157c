using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the current usage was loaded.
    /// </summary>
    public class UsageCurrentDataAvailableEvent : PubSubEvent
    {
    }
}
