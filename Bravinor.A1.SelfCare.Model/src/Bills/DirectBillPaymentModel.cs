namespace Bravinor.A1.SelfCare.Model.Bills
{
    /// <summary>
    /// Answer of GET DirectBillPayment/{Id}.
    /// </summary>
    public class DirectBillPaymentModel
    {
    }
}
