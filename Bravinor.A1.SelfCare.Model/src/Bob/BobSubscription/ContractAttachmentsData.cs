namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Contract attachments the customer accepts with an online order.
    /// </summary>
    public class ContractAttachmentsData
    {
        /// <summary>
        /// The common e-service conditions are accepted.
        /// </summary>
        public bool CommonEServiceConditions { get; set; }

        /// <summary>
        /// The terms and conditions are accepted.
        /// </summary>
        public bool TermsAndConditions { get; set; }
    }
}
