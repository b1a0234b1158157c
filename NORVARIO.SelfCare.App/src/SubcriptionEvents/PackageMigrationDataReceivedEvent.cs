using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the package migration fee was loaded.
    /// </summary>
    public class PackageMigrationDataReceivedEvent : PubSubEvent
    {
    }
}
