using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the menu is to be closed.
    /// </summary>
    public class CloseMenuEvent : PubSubEvent
    {
    }
}
