namespace Bravinor.A1.SelfCare.Model.Netflix
{
    /// <summary>
    /// Answer of GET Netflix/subscriber.
    /// </summary>
    public class NetflixSubscriber
    {
    }
}
