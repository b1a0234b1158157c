/*
 * Exposes app notification calls through INotifications: one query for app notifications and two
 * Put calls that mark a notification link or a notification as clicked. Each method returns the
 * WebApiClient task directly instead of awaiting it.
 */
using System;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.NotificationsMicroservice.AppNotifications;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Notifications : INotifications
    {
        private readonly WebApiClient _webApiClient;

        public Notifications(WebApiClient webApiClient)
        {
            // Rejects a null client at construction with ArgumentNullException, so the methods
            // below always hold a non-null client.
            _webApiClient = webApiClient ?? throw new ArgumentNullException(nameof(webApiClient));
        }

        [Get("Notifications/AppNotifications")]
        public Task<AppNotificationQueryResponse> GetAppNotifications(GetAppNotificationsQuery queryRequest)
        {
            return _webApiClient.SendAsync<AppNotificationQueryResponse>(queryRequest, auth: false);
        }

        [Put("Notifications/AppNotificationLinkClicked")]
        public Task SetAppNotificationLinkToClicked(AppNotificationLinkClickedRequest request)
        {
            return _webApiClient.SendAsync(request);
        }

        /// <summary>
        /// NotificationClickedRequest is written with its full namespace because only the
        /// AppNotifications sub-namespace is imported.
        /// </summary>
        [Put("Notifications/NotificationClicked")]
        public Task SetNotificationToClicked(Bravinor.A1.SelfCare.Model.NotificationsMicroservice.NotificationClickedRequest request)
        {
            return _webApiClient.SendAsync(request);
        }
    }
}
