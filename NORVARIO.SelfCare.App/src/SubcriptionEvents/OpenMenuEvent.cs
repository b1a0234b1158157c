using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the menu is to be opened.
    /// </summary>
    public class OpenMenuEvent : PubSubEvent
    {
    }
}
