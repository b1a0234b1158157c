/*
 * Adds the candidate's service and profile id to the tribe-and-profile request, and chains them
 * onto the base ToString text.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class MembershipRequest : TribeBaseRequest
    {
        public string CandidateService { get; set; }
        public string CandidateProfileId { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, CandidateService:{CandidateService}, CandidateProfileId:{CandidateProfileId}";
        }
    }
}
