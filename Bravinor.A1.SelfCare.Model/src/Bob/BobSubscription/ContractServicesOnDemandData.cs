namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Services on demand chosen in an online order (BobSubscriptionData.Services).
    /// </summary>
    public class ContractServicesOnDemandData
    {
    }
}
