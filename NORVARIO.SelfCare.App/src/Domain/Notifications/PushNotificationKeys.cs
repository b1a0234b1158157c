/*
 * String keys read from push notification payloads: three Google-prefixed message fields, a
 * redirect target and a campaign id.
 */
namespace NORVARIO.SelfCare.App.Domain.Notifications
{
    public static class PushNotificationKeys
    {
        public static string GoogleTtl = "google.ttl";
        public static string GoogleMessageId = "google.message_id";
        public static string GoogleSentTime = "google.sent_time";
        public static string A1RedirectTo = "a1.redirect_to";
        public static string CampaignIdRedirect = "CampaignId";
    }
}
