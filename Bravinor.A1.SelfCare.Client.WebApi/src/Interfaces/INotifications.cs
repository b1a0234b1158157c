/*
 * Declares notification calls: querying app notifications, and marking either an app notification
 * link or a notification as clicked.
 */
using Bravinor.A1.SelfCare.Model.NotificationsMicroservice;
using Bravinor.A1.SelfCare.Model.NotificationsMicroservice.AppNotifications;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface INotifications
    {
        Task<AppNotificationQueryResponse> GetAppNotifications(GetAppNotificationsQuery queryRequest);
        /// <summary>
        /// Neither click setter returns a result, only completion.
        /// </summary>
        Task SetAppNotificationLinkToClicked(AppNotificationLinkClickedRequest request);
        Task SetNotificationToClicked(NotificationClickedRequest request);
    }
}
