/*
 * Reports a click on a notification, identified by its NotificationId together with its
 * NotificationType.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.NotificationsMicroservice
{
    public class NotificationClickedRequest : RequestBase
    {
        public string NotificationId { get; set; }
        public NotificationType NotificationType { get; set; }
    }
}
