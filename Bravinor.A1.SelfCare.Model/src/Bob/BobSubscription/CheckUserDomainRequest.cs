namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Body of POST BobMnp/CheckUserDomain.
    /// </summary>
    public class CheckUserDomainRequest
    {
    }
}
