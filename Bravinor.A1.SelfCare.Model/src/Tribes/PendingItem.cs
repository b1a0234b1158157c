/*
 * One pending membership entry for a tribe: its type, when it was requested or sent, who invited,
 * and its expiry as a date and in hours.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class PendingItem
    {
        public string TribeId { get; set; }
        public Tribe Tribe { get; set; }
        public MembershipType PendingType { get; set; }
        public DateTime RequestInvitedDateTime { get; set; }
        public string InvitedByProfileId { get; set; }
        public DateTime ExpirationDateTime { get; set; }
        public int ExpirationHours { get; set; }
    }
}
