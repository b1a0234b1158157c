/*
 * Request naming the notification whose link was clicked; the other request fields come from
 * RequestBase.
 */
namespace Bravinor.A1.SelfCare.Model.NotificationsMicroservice.AppNotifications
{
    public class AppNotificationLinkClickedRequest : RequestBase
    {
        public string NotificationId { get; set; }
    }
}
