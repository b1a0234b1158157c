using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the bills were loaded.
    /// </summary>
    public class BillsReceivedEvent : PubSubEvent
    {
    }
}
