/*
 * A user profile seen as a tribe member, with its pending membership type, invite time, inviting
 * service and expiry.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class TribeMember : UserProfile
    {
        public MembershipType PendingType { get; set; }
        public DateTime RequestInvitedDateTime { get; set; }
        public string InvitedByService { get; set; }
        public DateTime ExpirationDateTime { get; set; }
        public int ExpirationHours { get; set; }
    }
}
