/*
 * Request to add a member to a prepaid group by its service and PUK.
 */
namespace Bravinor.A1.SelfCare.Model.PrepaidGroups
{
    public class AddMemberRequest : RequestBase
    {
        public string MembersService { get; set; }
        public string MembersPuk { get; set; }
    }
}
