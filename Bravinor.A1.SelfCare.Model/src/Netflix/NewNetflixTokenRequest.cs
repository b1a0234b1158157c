namespace Bravinor.A1.SelfCare.Model.Netflix
{
    /// <summary>
    /// Body of POST Netflix/subscriber/newToken.
    /// </summary>
    public class NewNetflixTokenRequest
    {
    }
}
