namespace Bravinor.A1.SelfCare.Model.AdvertismentCampaigns
{
    /// <summary>
    /// One advertising campaign of the subscriber, as the app lists it.
    /// </summary>
    public class AdvertisementCampaign
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string NotificationMessage { get; set; }
    }
}
