namespace Bravinor.A1.SelfCare.Model.Bills
{
    /// <summary>
    /// Query of GET Bills/{Id}/Document.
    /// </summary>
    public class GetBillDocumentRequest
    {
        /// <summary>
        /// Id of the bill.
        /// </summary>
        public string Id { get; set; }
    }
}
