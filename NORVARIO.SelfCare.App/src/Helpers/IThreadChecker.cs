namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// Interface to check if the code is already in the Main thread
    /// </summary>
    public interface IThreadChecker
    {
        /// <summary>
        /// True when the caller is not on the main thread.
        /// </summary>
        bool IsInvokeRequired { get; }
    }
}
