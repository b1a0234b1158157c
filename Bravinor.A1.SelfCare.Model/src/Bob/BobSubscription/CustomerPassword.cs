namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Access data chosen in an online order (BobSubscriptionData.Access).
    /// </summary>
    public class CustomerPassword
    {
    }
}
