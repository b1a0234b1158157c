namespace Bravinor.A1.SelfCare.Model.AdvertismentCampaigns
{
    /// <summary>
    /// Body of POST AdvertisementCampaigns/PushNotificationMapping: maps a Firebase id to the push-
    /// notification setting.
    /// </summary>
    public class SetPushNotificationMappingRequest
    {
        /// <summary>
        /// Firebase registration token of the device.
        /// </summary>
        public string FireBaseId { get; set; }

        /// <summary>
        /// True when the user turned push notifications off.
        /// </summary>
        public bool PushNotificationDisabled { get; set; }
    }
}
