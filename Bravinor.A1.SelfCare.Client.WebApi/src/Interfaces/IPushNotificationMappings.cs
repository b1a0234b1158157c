/*
 * Declares one async call that sets a push-notification mapping from a
 * SetPushNotificationMappingRequest and returns no data.
 */
using Bravinor.A1.SelfCare.Model;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IPushNotificationMappings
    {
        #region SetPushNotificationMapping

        Task SetPushNotificationMapping(Model.NotificationsMicroservice.PushNotificationMapping.SetPushNotificationMappingRequest request);

        #endregion
    }
}
