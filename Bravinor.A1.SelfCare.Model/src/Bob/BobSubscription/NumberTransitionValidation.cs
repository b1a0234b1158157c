namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Answer of POST BobMnp/CheckDonor.
    /// </summary>
    public class NumberTransitionValidation
    {
    }
}
