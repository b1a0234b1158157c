namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Query of GET BobSubscription/IsEligible.
    /// </summary>
    public class BobSubscriptionEligibilityCheckRequest
    {
    }
}
