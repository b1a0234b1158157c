namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// Addresses one barring; Id fills the {Id} route segment.
    /// </summary>
    public class BarringsProvisioningRequest
    {
        /// <summary>
        /// Id of the barring.
        /// </summary>
        public string Id { get; set; }
    }
}
