using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the user's device data was loaded.
    /// </summary>
    public class MyDeviceDataReceived : PubSubEvent
    {
    }
}
