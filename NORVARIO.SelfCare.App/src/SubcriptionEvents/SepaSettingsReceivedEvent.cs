using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the direct debit (SEPA) settings were loaded.
    /// </summary>
    public class SepaSettingsReceivedEvent : PubSubEvent
    {
    }
}
