namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// An address given in an online order.
    /// </summary>
    public class BobSubscriptionAddressData
    {
    }
}
