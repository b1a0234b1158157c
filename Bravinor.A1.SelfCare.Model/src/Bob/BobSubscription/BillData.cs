namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Billing part of an online order (BobSubscriptionData.Bill).
    /// </summary>
    public class BillData
    {
    }
}
