using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the user's device details were loaded.
    /// </summary>
    public class MyDeviceDetailReceivedEvent : PubSubEvent
    {
    }
}
