namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Answer of POST BobMnp/CheckUserDomain.
    /// </summary>
    public class ActivationResult
    {
    }
}
