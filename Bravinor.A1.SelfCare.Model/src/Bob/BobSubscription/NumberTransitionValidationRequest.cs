namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Body of POST BobMnp/CheckDonor.
    /// </summary>
    public class NumberTransitionValidationRequest
    {
    }
}
