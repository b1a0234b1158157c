/*
 * Declares campaign calls: listing campaigns, reading a network-quality campaign, sending feedback
 * on it, reading a combine-and-save promotion, and storing a lead. Only the promotion read and
 * lead storage take a request.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Campaigns;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface ICampaigns
    {
        Task<List<CampaignResponse>> ListCampaigns();
        Task<NQCampaignResponse> GetNQCampaign();
        Task<NQFeedbackResponse> AddNetworkQualityFeedback(NQFeedbackRequest request);
        Task<CombineAndSaveInformationResponse> GetCombineAndSavePromotionAsync(RequestBase request);
        Task StoreKomboLeadAsync(StoreKomboLeadsRequest request);
    }
}
