namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Body of POST BobSubscription/Activate.
    /// </summary>
    public class ActivateBobSubscriptionRequest
    {
    }
}
