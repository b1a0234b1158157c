/*
 * A search entry that also holds a Prism PubSubEvent typed on navigation parameters, plus a
 * parameter set.
 */
using Prism.Events;
using Prism.Navigation;

namespace NORVARIO.SelfCare.App.Domain.System
{
    public class InAppSearchNavEntry : InAppSearchEntry
    {
        public PubSubEvent<INavigationParameters> PageEvent { get; set; }
        public INavigationParameters NavParams { get; set; }
    }
}
