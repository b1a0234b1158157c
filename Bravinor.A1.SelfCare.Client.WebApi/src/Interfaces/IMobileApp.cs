/*
 * Declares the mobile app operations: configuration, versions and version details, application and
 * notification lists, log and feedback posting, and a token request.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IMobileApp
    {
        /// <summary>
        /// The configuration, application and notification reads take no request, unlike most other
        /// calls here.
        /// </summary>
        Task<AppConfiguration> GetAppConfigurationAsync();
        Task<AppVersion> GetAppVersionsAsync(AppVersionsRequest request);
        Task<List<ObratraApplication>> GetA1ApplicationsAsync();

        Task<List<Model.App.Notifications>> GetAppNotificationsAsync();

        /// <summary>
        /// Callers get a build warning rather than an error, because the Obsolete attribute is
        /// given only a message and no error flag.
        /// </summary>
        [System.Obsolete("Use SendLogs on IWebApiClient instead.")]
        Task PostLogEventAsync(List<Model.Logs.LogEvent> request);

        /// <summary>
        /// Posts the App feedbacks.
        /// </summary>
        Task<bool> PostFeedbacksAsync(FeedbacksRequest request);

        /// <summary>
        /// The user presents the App feedback.
        /// </summary>
        Task<bool> UserFeedbackAsync(FeedbacksRequest request);

        Task<CempressoTokenResponse> GetCempressoTokenAsync(RequestBase request);

        Task<AppVersionDetail> GetVersionDetailsAsync(AppVersionDetailRequest request);
    }
}
