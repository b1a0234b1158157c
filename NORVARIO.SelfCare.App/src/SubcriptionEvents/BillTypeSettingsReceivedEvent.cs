using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the bill type settings were loaded.
    /// </summary>
    public class BillTypeSettingsReceivedEvent : PubSubEvent
    {
    }
}
