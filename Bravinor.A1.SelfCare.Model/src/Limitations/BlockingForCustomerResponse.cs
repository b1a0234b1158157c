namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// Answer of GET Limitations/GetBlockingForCustomer.
    /// </summary>
    public class BlockingForCustomerResponse
    {
    }
}
