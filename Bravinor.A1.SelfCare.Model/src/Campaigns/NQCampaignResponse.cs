/*
 * Adds free data option availability, disclaimer, IsSlave and a terms URL to a campaign response.
 */
namespace Bravinor.A1.SelfCare.Model.Campaigns
{
    public class NQCampaignResponse: CampaignResponse
    {
        public bool IsFreeDataOptionAvailable { get; set; }
        public string Disclaimer { get; set; }
        public bool IsSlave { get; set; }
        public string NQTermsUrl { get; set; }
    }
}
