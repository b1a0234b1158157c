namespace Bravinor.A1.SelfCare.Model.Logs
{
    /// <summary>
    /// Application a log batch comes from.
    /// </summary>
    public enum Application
    {
        /// <summary>
        /// The mobile app.
        /// </summary>
        Mobile
    }
}
