using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Asks the menu to open the page with the given name.
    /// </summary>
    public class MenuItemSelectedEvent : PubSubEvent<string>
    {
    }
}
