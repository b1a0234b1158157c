using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the package list was prepared.
    /// </summary>
    public class PackageListPreparedEvent : PubSubEvent
    {
    }
}
