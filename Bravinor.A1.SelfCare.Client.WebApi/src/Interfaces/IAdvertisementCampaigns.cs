/*
 * Declares calls for listing advertisement campaigns and notifications, reading one campaign in
 * detail, and recording push-notification mappings and clicks. The per-campaign calls take a long
 * campaign id as a separate argument next to a RequestBase.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.AdvertismentCampaigns;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IAdvertisementCampaigns
    {
        Task<AdvertisementCampaignsResponse> ListAdvertisementCampaignsBySubscriberServiceAsync(AdvertisementCampaignsRequest request);

        Task<NotificationsResponse> ListNotificationsAsync(NotificationsRequest request);

        Task<AdvertisementCampaignDetailed> GetAdvertisementCampaginAsync(long campaignId, RequestBase request);

        Task SetPushNotificationMappingAsync(SetPushNotificationMappingRequest request);

        /// <summary>
        /// Marking a push notification and a notification link as clicked use the same
        /// id-plus-RequestBase shape, and both return a bare Task.
        /// </summary>
        Task SetPushNotificationToClickedAsync(long campaignId, RequestBase request);

        Task SetNotificationLinkToClicked(long campaignId, RequestBase request);
    }
}
