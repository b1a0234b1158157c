using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the combine-and-save information was loaded.
    /// </summary>
    public class CombineAndSaveReceivedEvent : PubSubEvent
    {
    }
}
