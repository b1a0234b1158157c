/*
 * Base request for prepaid group calls, which adds the member's service to RequestBase.
 */
using Bravinor.A1.SelfCare.Model.Subscriptions;
namespace Bravinor.A1.SelfCare.Model.PrepaidGroups
{
    public class PrepaidGroupsBaseRequest : RequestBase
    {
        public string MembersService { get; set; }
    }
}
