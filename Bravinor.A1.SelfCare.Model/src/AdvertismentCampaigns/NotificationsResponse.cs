namespace Bravinor.A1.SelfCare.Model.AdvertismentCampaigns
{
    /// <summary>
    /// Answer of GET AdvertisementCampaigns/Notifications.
    /// </summary>
    public class NotificationsResponse
    {
    }
}
