namespace Bravinor.A1.SelfCare.Model.EpgAndVod
{
    /// <summary>
    /// Addresses one channel; Id fills the {Id} route segment.
    /// </summary>
    public class EpgChannelRequest
    {
        /// <summary>
        /// Id of the channel.
        /// </summary>
        public string Id { get; set; }
    }
}
