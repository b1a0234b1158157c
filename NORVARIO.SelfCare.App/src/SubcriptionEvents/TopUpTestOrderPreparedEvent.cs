using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the test top-up order was prepared.
    /// </summary>
    public class TopUpTestOrderPreparedEvent : PubSubEvent
    {
    }
}
