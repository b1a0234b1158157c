namespace Bravinor.A1.SelfCare.Model.HealthCheck
{
    /// <summary>
    /// Credentials of GET HealthCheck, sent as Basic authentication.
    /// </summary>
    public class HealthCheckReportRequest
    {
        /// <summary>
        /// User name of the health check.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Secret key of the health check.
        /// </summary>
        public string SecretKey { get; set; }
    }
}
