namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// Event arguments that carry a single value, such as the new checked state of a control.
    /// </summary>
    public class EventArgs<T> : System.EventArgs
    {
        /// <summary>
        /// Wraps the value the event reports.
        /// </summary>
        public EventArgs(T value)
        {
            Value = value;
        }

        /// <summary>
        /// The value the event reports.
        /// </summary>
        public T Value { get; }
    }
}
