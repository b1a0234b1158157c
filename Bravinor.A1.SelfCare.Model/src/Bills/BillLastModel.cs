namespace Bravinor.A1.SelfCare.Model.Bills
{
    /// <summary>
    /// Answer of GET Bills/BillLast.
    /// </summary>
    public class BillLastModel
    {
    }
}
