using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the e-bill info box is to be shown.
    /// </summary>
    public class EbillInfoboxEvent : PubSubEvent
    {
    }
}
