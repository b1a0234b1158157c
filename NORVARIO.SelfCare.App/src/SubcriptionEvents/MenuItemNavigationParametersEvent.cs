using Prism.Navigation;
using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Asks the menu to open a page; the parameters name the page under "page".
    /// </summary>
    public class MenuItemNavigationParametersEvent : PubSubEvent<INavigationParameters>
    {
    }
}
