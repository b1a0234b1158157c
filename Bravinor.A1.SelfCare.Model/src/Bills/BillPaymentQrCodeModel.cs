namespace Bravinor.A1.SelfCare.Model.Bills
{
    /// <summary>
    /// Answer of GET Bills/{Id}/BillQrCode.
    /// </summary>
    public class BillPaymentQrCodeModel
    {
    }
}
