using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the device models were loaded.
    /// </summary>
    public class DevicesDataReadyEvent : PubSubEvent
    {
    }
}
