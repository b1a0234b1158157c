/*
 * Forwards the mobile app's web API calls through IMobileApp to one WebApiClient: feedback posts,
 * configuration, versions, applications, notifications, log events and a Cempresso token. The
 * methods that take a request object pass it to SendAsync with auth: false, except
 * PostLogEventAsync, which calls SendAsync without an auth argument. The three parameterless
 * methods instead pass their own method name via nameof together with a positional boolean.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class MobileApp : IMobileApp
    {
        /// <summary>
        /// Implicitly private and, unlike the other wrappers' client fields, not readonly; only the
        /// constructor assigns it.
        /// </summary>
        WebApiClient client;

        public MobileApp(WebApiClient client)
        {
            this.client = client;
        }

        [Post("app/feedbacks")]
        public async Task<bool> PostFeedbacksAsync(FeedbacksRequest request)
        {
            // PostFeedbacksAsync and UserFeedbackAsync send the same FeedbacksRequest type and
            // differ only in route.
            return await client.SendAsync<bool>(request, auth: false);
        }

        [Post("app/UserFeedback")]
        public async Task<bool> UserFeedbackAsync(FeedbacksRequest request)
        {
            return await client.SendAsync<bool>(request, auth: false);
        }

        [Get("App/Configuration")]
        public async Task<AppConfiguration> GetAppConfigurationAsync()
        {
            // Passes the method-name string instead of a request object, with the positional flag
            // set to true. GetA1ApplicationsAsync and GetAppNotificationsAsync pass false in the
            // same position.
            return await client.SendAsync<AppConfiguration>(nameof(GetAppConfigurationAsync), true);
        }

        /// <summary>
        /// The route holds an {Os} placeholder, and AppVersionsRequest is the method's only input.
        /// </summary>
        [Get("App/versions/{Os}")]
        public async Task<AppVersion> GetAppVersionsAsync(AppVersionsRequest request)
        {
            return await client.SendAsync<AppVersion>(request, auth: false);
        }

        [Get("App/Applications")]
        public async Task<List<ObratraApplication>> GetA1ApplicationsAsync()
        {
            return await client.SendAsync<List<ObratraApplication>>(nameof(GetA1ApplicationsAsync), false);
        }

        [Get("App/Notifications")]
        public async Task<List<Model.App.Notifications>> GetAppNotificationsAsync()
        {
            // Model.App.Notifications is written out because the Notifications class in this
            // namespace has the same simple name.
            return await client.SendAsync<List<Model.App.Notifications>>(nameof(GetAppNotificationsAsync), false);
        }

        [Post("App/Logs")]
        [Obsolete]
        public async Task PostLogEventAsync(List<Model.Logs.LogEvent> request)
        {
            // Sends the list of LogEvent objects itself as the request object.
            await client.SendAsync(request);
        }

        [Get("App/CempressoToken")]
        public async Task<CempressoTokenResponse> GetCempressoTokenAsync(RequestBase request)
        {
            return await client.SendAsync<CempressoTokenResponse>(request, auth: false);
        }

        [Get("App/VersionDetails")]
        public async Task<AppVersionDetail> GetVersionDetailsAsync(AppVersionDetailRequest request)
        {
            return await client.SendAsync<AppVersionDetail>(request, auth: false);
        }
    }
}
