/*
 * Event log reply: session id and its start time.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class EventLogResponse
    {
        public string EventLogSessionId { get; set; }
        public DateTime EventLogStartTime { get; set; }
    }
}
