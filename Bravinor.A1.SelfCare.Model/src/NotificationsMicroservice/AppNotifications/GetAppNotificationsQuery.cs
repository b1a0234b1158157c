/*
 * Query filters for in-app notifications; both flags are nullable, so each can be true, false or
 * left null.
 */
namespace Bravinor.A1.SelfCare.Model.NotificationsMicroservice.AppNotifications
{
    public class GetAppNotificationsQuery : QueryBase
    {
        public bool? OnlyUnseenNotifications { get; set; }
        public bool? OnlyActiveNotifications { get; set; }
    }
}
