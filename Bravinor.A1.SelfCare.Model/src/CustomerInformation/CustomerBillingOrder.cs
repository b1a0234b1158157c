namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// An entry of GET Customer/BillingOrders.
    /// </summary>
    public class CustomerBillingOrder
    {
    }
}
