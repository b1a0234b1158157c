using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Asks the current page to scroll to the named subsection.
    /// </summary>
    public class SubsectionScrollToEvent : PubSubEvent<string>
    {
    }
}
