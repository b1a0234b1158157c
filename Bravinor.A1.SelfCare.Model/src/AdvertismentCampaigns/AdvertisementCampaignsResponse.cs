namespace Bravinor.A1.SelfCare.Model.AdvertismentCampaigns
{
    /// <summary>
    /// Answer of GET AdvertisementCampaigns.
    /// </summary>
    public class AdvertisementCampaignsResponse
    {
    }
}
