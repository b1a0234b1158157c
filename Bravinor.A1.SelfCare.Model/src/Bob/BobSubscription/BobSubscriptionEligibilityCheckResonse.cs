namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Answer of GET BobSubscription/IsEligible.
    /// </summary>
    public class BobSubscriptionEligibilityCheckResonse
    {
    }
}
