namespace Bravinor.A1.SelfCare.Model.Bills
{
    /// <summary>
    /// Query of GET Bills/SpecRequestInfos.
    /// </summary>
    public class GetBillSpecRequestInfosRequest
    {
    }
}
