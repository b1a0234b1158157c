using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the TNPS eligibility was loaded.
    /// </summary>
    public class TnpsDataReceivedEvent : PubSubEvent
    {
    }
}
