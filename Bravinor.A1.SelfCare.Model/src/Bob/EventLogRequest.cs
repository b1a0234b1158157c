/*
 * Event to log, given as a type and a free description.
 */
namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class EventLogRequest
    {
        public string EventType { get; set; }
        public string EventDescription { get; set; }

        public override string ToString()
        {
            // Quotes each value, so a null one shows as ''.
            return "EventType: '" + EventType + "' EventDescription: '" + EventDescription + "'.";
        }
    }
}
