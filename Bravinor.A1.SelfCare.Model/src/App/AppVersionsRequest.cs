namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// Query of GET App/versions/{Os}.
    /// </summary>
    public class AppVersionsRequest
    {
        /// <summary>
        /// Platform name (e.g. "Android"); fills the {Os} route segment.
        /// </summary>
        public string Os { get; set; }
    }
}
