/*
 * Maps a FireBaseId to a flag that turns push notifications off, and ToString writes both values
 * into one line of text. It does not derive from RequestBase, so no shared request fields come
 * with it.
 */
using System.ComponentModel.DataAnnotations;


namespace Bravinor.A1.SelfCare.Model.NotificationsMicroservice.PushNotificationMapping
{
    public class SetPushNotificationMappingRequest
    {
        public string FireBaseId { get; set; }

        public bool PushNotificationDisabled { get; set; }

        public override string ToString() => $"FirebaseId: '{FireBaseId}', Push notification disabled '{PushNotificationDisabled}) ";
    }
}
