/*
 * Submits a survey by posting a BobSurveyModel through the shared WebApiClient.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Bob;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class BobSurvey : IBobSurvey
    {
        private readonly WebApiClient _client;

        public BobSurvey(WebApiClient client)
        {
            _client = client;
        }

        [Post("BobSurvey")]
        public async Task InsertBobSurveyAsync(BobSurveyModel request)
        {
            // The typed overload is awaited but its BobSurveyModel result is dropped, so callers
            // receive only a completed Task.
            await _client.SendAsync<BobSurveyModel>(request);
        }
    }
}
