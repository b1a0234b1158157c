using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the option details changed.
    /// </summary>
    public class OptionDetailsChangedEvent : PubSubEvent
    {
    }
}
