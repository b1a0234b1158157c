using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the package details were loaded.
    /// </summary>
    public class PackageDetailsReceivedEvent : PubSubEvent
    {
    }
}
