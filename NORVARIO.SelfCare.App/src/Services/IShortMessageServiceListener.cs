namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// Starts listening for the one-time SMS code, which the platform then hands on through
    /// HelperFunctions.Notify. Implemented by the platform project.
    /// </summary>
    public interface IShortMessageServiceListener
    {
        /// <summary>
        /// Starts listening for the next SMS that carries a code.
        /// </summary>
        void ListenToMessage();
    }
}
