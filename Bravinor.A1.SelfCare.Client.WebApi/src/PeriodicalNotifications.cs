/*
 * Reads, creates, updates and deletes periodical notification settings on a single
 * PeriodicalNotifications route, with the HTTP verb alone choosing the operation. Add and update
 * share ChangePeriodicalNotificationRequest, so one request object can be sent either way. Every
 * call goes through the readonly client set in the constructor.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.PeriodicalNotifcations;
using System.Threading.Tasks;
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class PeriodicalNotifications : IPeriodicalNotifications
    {
        private readonly WebApiClient _client;

        public PeriodicalNotifications(WebApiClient client)
        {
            _client = client;
        }
        [Get("PeriodicalNotifications")]
        public async Task<PeriodicalNotification> GetPeriodicalNotificationsAsync(RequestBase request)
        {
            return await _client.SendAsync<PeriodicalNotification>(request);
        }
        [Delete("PeriodicalNotifications")]
        public async Task DeletePeriodicalNotificationsAsync(RequestBase request)
        {
            // Only the delete call passes its method name, null and true to SendAsync in place of
            // the plain overload. The member delete in PrepaidGroups uses the same argument
            // pattern.
            await _client.SendAsync(request, nameof(DeletePeriodicalNotificationsAsync), null, true);
        }
        [Post("PeriodicalNotifications")]
        public async Task AddPeriodicalNotificationsAsync(ChangePeriodicalNotificationRequest request)
        {
            await _client.SendAsync(request);
        }

        [Put("PeriodicalNotifications")]
        public async Task UpdatePeriodicalNotificationsAsync(ChangePeriodicalNotificationRequest request)
        {
            await _client.SendAsync(request);
        }
    }
}
