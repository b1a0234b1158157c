using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain.VocSurvey;
using Refit;

namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// The customer-survey (VoC) service. A survey is fetched per customer and then addressed by
    /// its hash.
    /// </summary>
    public interface IVocSurveyClient
    {
        /// <summary>
        /// The survey offered to the customer, in the given language.
        /// </summary>
        [Get("/surveys/{customerId}")]
        Task<VocSurvey> GetSurvey(string customerId, [Query] string language);

        /// <summary>
        /// Sends the device metadata of the survey.
        /// </summary>
        [Put("/surveys/{hash}/metadata")]
        Task<string> Metadata(string hash, [Body] Metadata metadata);

        /// <summary>
        /// The customer declined the survey.
        /// </summary>
        [Post("/surveys/{hash}/terminate")]
        Task Terminate(string hash);

        /// <summary>
        /// The customer opened the survey.
        /// </summary>
        [Post("/surveys/{hash}/activate")]
        Task Activate(string hash);

        /// <summary>
        /// Sends the customer's answers.
        /// </summary>
        [Post("/surveys/{hash}/answers")]
        Task SubmitSurvey(string hash, [Body] Answers answers);
    }
}
