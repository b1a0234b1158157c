using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the mobile payments were loaded.
    /// </summary>
    public class MobilePaymentsReceivedEvent : PubSubEvent
    {
    }
}
