/*
 * Membership request that also carries a custom message and the candidate's nickname, and adds
 * both to the inherited ToString text.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class SendInvitationRequest : MembershipRequest
    {
        public string CustomMessage { get; set; }
        public string CandidateNickName { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, CustomMessage:{CustomMessage}, CandidateNickName:{CandidateNickName}";
        }
    }
}
