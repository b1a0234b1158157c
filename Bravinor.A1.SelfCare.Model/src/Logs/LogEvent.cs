using System;

namespace Bravinor.A1.SelfCare.Model.Logs
{
    /// <summary>
    /// One logged event of the app.
    /// </summary>
    public class LogEvent
    {
        /// <summary>
        /// When the event happened.
        /// </summary>
        public DateTimeOffset EventDate { get; set; }

        /// <summary>
        /// Id of the user.
        /// </summary>
        public string UUID { get; set; }

        /// <summary>
        /// User name.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Kind of event, e.g. "ERROR" or "TRACE".
        /// </summary>
        public string EventType { get; set; }

        /// <summary>
        /// Name of the event.
        /// </summary>
        public string EventName { get; set; }

        /// <summary>
        /// Error text, for an error.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Stack trace, for an error.
        /// </summary>
        public string StackTrace { get; set; }

        /// <summary>
        /// Further details.
        /// </summary>
        public string ExtraData { get; set; }
    }
}
