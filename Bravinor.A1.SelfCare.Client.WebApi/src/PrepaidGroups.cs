/*
 * Manages a prepaid group through the Web API: its owner and members, member additions and
 * removals, member barring, and top-up settings. Every call hands its request to one readonly
 * WebApiClient. The routes containing {MembersService} have no separate parameter, so that value
 * can only come through the request.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.PrepaidGroups;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class PrepaidGroups : IPrepaidGroups
    {
        private readonly WebApiClient client;
        public PrepaidGroups(WebApiClient client)
        {
            this.client = client;
        }
        [Get("PrepaidGroups/Owner")]
        public async Task<Owner> GetOwnerAsync(Model.RequestBase request)
        {
            return await client.SendAsync<Owner>(request);
        }
        [Get("PrepaidGroups/Members")]
        public async Task<List<Member>> GetMembersAsync(Model.RequestBase request)
        {
            // Passes its method name, null, false, false and true to SendAsync instead of using
            // the plain overload; it is the only call in this class with six arguments.
            return await client.SendAsync<List<Member>>(request, nameof(GetMembersAsync), null, false, false, true);
        }
        [Post("PrepaidGroups/Members")]
        public async Task AddMembersAsync(AddMemberRequest request)
        {
            await client.SendAsync(request);
        }
        [Delete("PrepaidGroups/Members/{MembersService}")]
        public async Task DeleteMembersAsync(PrepaidGroupsBaseRequest request)
        {
            // Like the delete in PeriodicalNotifications, this sends its method name, null and
            // true along with the request.
            await client.SendAsync(request, nameof(DeleteMembersAsync), null, true);
        }

        [Put("PrepaidGroups/Members/{MembersService}/barring")]
        public async Task ChangeMemberBarringAsync(ChangeMemberBarringRequest request)
        {
            await client.SendAsync(request);
        }

        [Get("PrepaidGroups/TopUpSettings")]
        public async Task<TopUpSetting> GetTopUpSettingsAsync(PrepaidGroupsBaseRequest request)
        {
            return await client.SendAsync<TopUpSetting>(request);
        }
        [Put("PrepaidGroups/TopUpSettings")]
        public async Task ChangeTopUpSettingAsync(ChangeTopUpSettingRequest request)
        {
            await client.SendAsync(request);
        }
    }
}
