namespace Bravinor.A1.SelfCare.Model.Bills
{
    /// <summary>
    /// Addresses one bill; Id fills the {Id} route segment.
    /// </summary>
    public class GetBillRequest : RequestBase
    {
        /// <summary>
        /// Id of the bill.
        /// </summary>
        public string Id { get; set; }
    }
}
