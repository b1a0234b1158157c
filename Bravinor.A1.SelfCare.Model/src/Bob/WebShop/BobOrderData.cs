namespace Bravinor.A1.SelfCare.Model.Bob.WebShop
{
    /// <summary>
    /// Body of POST WebShop/Order.
    /// </summary>
    public class BobOrderData
    {
    }
}
