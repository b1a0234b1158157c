using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the profile data was loaded.
    /// </summary>
    public class ProfileDataReceivedEvent : PubSubEvent
    {
    }
}
