namespace Bravinor.A1.SelfCare.Model.AdvertismentCampaigns
{
    /// <summary>
    /// Answer of GET AdvertisementCampaigns/{CampaignId}.
    /// </summary>
    public class AdvertisementCampaignDetailed
    {
    }
}
