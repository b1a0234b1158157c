/*
 * Registers a push notification mapping by posting the request through WebApiClient and returning
 * the client's task directly, without awaiting it.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.NotificationsMicroservice.PushNotificationMapping;
using System;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class PushNotificationMappings : IPushNotificationMappings
    {
        private readonly WebApiClient _webApiClient;

        public PushNotificationMappings(WebApiClient webApiClient)
        {
            // Rejects a null client here, so a missing dependency shows up at construction instead
            // of on the first send.
            _webApiClient = webApiClient ?? throw new ArgumentNullException(nameof(webApiClient));
        }

        [Post("PushNotificationMappings")]
        public Task SetPushNotificationMapping(SetPushNotificationMappingRequest request)
        {
            return _webApiClient.SendAsync(request);
        }
    }
}
