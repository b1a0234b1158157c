using NORVARIO.SelfCare.App.Enums;
using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the consents are loaded, with the access the user has to them.
    /// </summary>
    public class GdprConsentsReadyEvent : PubSubEvent<ConsentAccessTypeEnum>
    {
    }
}
