namespace Bravinor.A1.SelfCare.Model.Consents
{
    /// <summary>
    /// Client that asks for the quick consents.
    /// </summary>
    public enum ClientType
    {
        /// <summary>
        /// This app.
        /// </summary>
        APP
    }
}
