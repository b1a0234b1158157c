/*
 * Eligibility answer carrying a yes or no, a reason code and reason text.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class IsUserEligibleResponse
    {
        public bool IsUserEligible { get; set; }
        public string ReasonCode { get; set; }
        public string Reason { get; set; }
    }
}
