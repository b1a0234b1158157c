namespace Bravinor.A1.SelfCare.Model.AdvertismentCampaigns
{
    /// <summary>
    /// Query of GET AdvertisementCampaigns/Notifications.
    /// </summary>
    public class NotificationsRequest
    {
    }
}
