namespace Bravinor.A1.SelfCare.Model.HealthCheck
{
    /// <summary>
    /// An entry of GET HealthCheck/History.
    /// </summary>
    public class HealthCheckHistory
    {
    }
}
