namespace Bravinor.A1.SelfCare.Model.AdvertismentCampaigns
{
    /// <summary>
    /// Query of GET AdvertisementCampaigns for the subscriber in the base fields.
    /// </summary>
    public class AdvertisementCampaignsRequest : RequestBase
    {
    }
}
