namespace Bravinor.A1.SelfCare.Model.Consents
{
    /// <summary>
    /// Channel through which consents are given.
    /// </summary>
    public enum UserChannel
    {
        /// <summary>
        /// This app.
        /// </summary>
        APP
    }
}
