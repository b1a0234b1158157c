using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the bill type was loaded.
    /// </summary>
    public class BillTypeReceivedEvent : PubSubEvent
    {
    }
}
