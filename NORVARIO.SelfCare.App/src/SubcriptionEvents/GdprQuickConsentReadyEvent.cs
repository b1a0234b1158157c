using Bravinor.A1.SelfCare.Model.Consents;
using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the quick consents are loaded, with the loaded consents.
    /// </summary>
    public class GdprQuickConsentReadyEvent : PubSubEvent<QuickConsent>
    {
    }
}
