namespace Bravinor.A1.SelfCare.Model.HealthCheck
{
    /// <summary>
    /// Answer of GET HealthCheck.
    /// </summary>
    public class HealthCheckModel
    {
    }
}
