/*
 * One page of in-app notifications: pairs a Paging value with the list of notifications returned.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.NotificationsMicroservice.AppNotifications
{
    public class AppNotificationQueryResponse
    {
        public Paging Paging { get; set; }
        public List<AppNotification> Notifications { get; set; }
    }
}
