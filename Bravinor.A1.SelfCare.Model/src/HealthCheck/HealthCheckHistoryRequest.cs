namespace Bravinor.A1.SelfCare.Model.HealthCheck
{
    /// <summary>
    /// Query of GET HealthCheck/History.
    /// </summary>
    public class HealthCheckHistoryRequest
    {
    }
}
