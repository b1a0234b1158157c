namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// Addresses one mobile payment limitation; Id fills the {Id} route segment.
    /// </summary>
    public class LimitationsMobilePaymentRequest : RequestBase
    {
        /// <summary>
        /// Id of the limitation.
        /// </summary>
        public string Id { get; set; }
    }
}
