namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// Body of the Limitations Add/Remove/UpdateBlockingsForCustomer calls.
    /// </summary>
    public class BlockingsForCustomerRequest
    {
    }
}
