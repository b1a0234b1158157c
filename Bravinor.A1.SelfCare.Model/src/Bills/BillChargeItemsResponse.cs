namespace Bravinor.A1.SelfCare.Model.Bills
{
    /// <summary>
    /// Answer of GET Bills/{Id}/SummedChargeItems.
    /// </summary>
    public class BillChargeItemsResponse
    {
    }
}
