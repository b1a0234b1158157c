using Prism.Events;

namespace NORVARIO.SelfCare.App.SubcriptionEvents
{
    /// <summary>
    /// Published when the ZPP info box is to be shown.
    /// </summary>
    public class RenderZppInfoBoxEvent : PubSubEvent
    {
    }
}
