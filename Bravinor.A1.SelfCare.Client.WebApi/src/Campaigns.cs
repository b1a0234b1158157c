/*
 * Campaign calls: two parameterless GETs list campaigns and fetch the NQ campaign, while the rest
 * forward a request object through the shared WebApiClient. The NQ route serves both the GET and
 * the feedback POST, and only the verb tells them apart.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Campaigns;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class Campaigns : ICampaigns
    {
        private WebApiClient client;

        public Campaigns(WebApiClient webApiClient)
        {
            this.client = webApiClient;
        }

        [Get("Campaigns")]
        public async Task<List<CampaignResponse>> ListCampaigns() => await client.SendAsync<List<CampaignResponse>>();
        
        [Get("Campaigns/NQ")]
        public async Task<NQCampaignResponse> GetNQCampaign() => await client.SendAsync<NQCampaignResponse>();

        [Post("Campaigns/NQ")]
        public async Task<NQFeedbackResponse> AddNetworkQualityFeedback(NQFeedbackRequest request) => await client.SendAsync<NQFeedbackResponse>(request);

        [Get("Campaigns/CombineAndSaveInfo")]
        public async Task<CombineAndSaveInformationResponse> GetCombineAndSavePromotionAsync(RequestBase request) => await client.SendAsync<CombineAndSaveInformationResponse>(request);

        /// <summary>
        /// Uses the non-generic SendAsync, so the lead is sent and nothing from the response
        /// reaches the caller.
        /// </summary>
        [Post("Campaigns/KomboLead")]
        public async Task StoreKomboLeadAsync(StoreKomboLeadsRequest request) => await client.SendAsync(request);
    }
}
