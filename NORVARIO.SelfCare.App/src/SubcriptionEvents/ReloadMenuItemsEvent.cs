using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the menu items are to be rebuilt.
    /// </summary>
    public class ReloadMenuItemsEvent : PubSubEvent
    {
    }
}
