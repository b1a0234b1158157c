namespace Bravinor.A1.SelfCare.Model.Bills
{
    /// <summary>
    /// Addresses the bill an e-bill subscription is for.
    /// </summary>
    public class EbillSubscribeRequest
    {
        /// <summary>
        /// Id of the bill.
        /// </summary>
        public string Id { get; set; }
    }
}
