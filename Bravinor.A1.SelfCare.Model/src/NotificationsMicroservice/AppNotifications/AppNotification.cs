/*
 * Describes one in-app notification as plain strings: identifier, title, message body, image URL
 * and a redirect key.
 */
namespace Bravinor.A1.SelfCare.Model.NotificationsMicroservice.AppNotifications
{
    public class AppNotification
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public string ImageUrl { get; set; }
        public string RedirectKey { get; set; }
    }
}
