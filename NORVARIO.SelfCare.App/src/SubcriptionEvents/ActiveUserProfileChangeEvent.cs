using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the active user profile (the selected number) changed.
    /// </summary>
    public class ActiveUserProfileChangeEvent : PubSubEvent
    {
    }
}
