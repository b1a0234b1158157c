namespace Bravinor.A1.SelfCare.Model.AdvertismentCampaigns
{
    /// <summary>
    /// Addresses one campaign; CampaignId fills the {CampaignId} route segment.
    /// </summary>
    public class AdvertisementCampaignRequest : RequestBase
    {
        /// <summary>
        /// Id of the campaign.
        /// </summary>
        public long CampaignId { get; set; }
    }
}
