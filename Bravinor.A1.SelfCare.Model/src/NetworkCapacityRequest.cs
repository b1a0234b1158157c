namespace Bravinor.A1.SelfCare.Model
{
    /// <summary>
    /// Query of GET NetworkCapacity; also carried by ChangePackageRequest.NetworkCapacity.
    /// </summary>
    public class NetworkCapacityRequest
    {
    }
}
