using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the device manufacturers were loaded.
    /// </summary>
    public class ManufacturersDataReadyEvent : PubSubEvent
    {
    }
}
