using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Logs
{
    /// <summary>
    /// Body of POST Logs: a batch of log events of one application.
    /// </summary>
    public class LogRequest
    {
        /// <summary>
        /// Key that allows the application to send logs.
        /// </summary>
        public string SecretKey { get; set; }

        /// <summary>
        /// Application the events come from.
        /// </summary>
        public Application Application { get; set; }

        /// <summary>
        /// The events.
        /// </summary>
        public List<LogEvent> Logs { get; set; }
    }
}
