using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the package comparison was loaded.
    /// </summary>
    public class PakageComparisonReceivedEvent : PubSubEvent
    {
    }
}
