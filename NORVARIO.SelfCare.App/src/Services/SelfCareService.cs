/*
 * Wraps the self-care web API client for the mobile app, adding connectivity checks, Polly retry
 * policies, an in-memory cache and one error model for callers. Public methods run an API delegate
 * through Fetch, FetchAndCache or Invoke, which first check network access and then run the
 * delegate under a chosen policy. Failures are caught by each public method and turned by
 * HandleExceptions into a Model with HasError set, so callers read error fields instead of
 * catching exceptions. The cache is static and keyed by the calling method's name, and the retry
 * policy can log in again on an expired token while holding a semaphore that the constructor
 * creates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Invoices;
using NORVARIO.SelfCare.App.Domain.Offices;
using NORVARIO.SelfCare.App.Domain.VocSurvey;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Exceptions;
using NORVARIO.SelfCare.App.Localization;
using CacheManager.Core;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Options;
using Bravinor.A1.SelfCare.Model.Subscriptions;
using ModernHttpClient;
using Newtonsoft.Json;
using Polly;
using Polly.Wrap;
using Refit;
using Xamarin.Essentials;
using Xamarin.Forms;
using LogEvent = Bravinor.A1.SelfCare.Model.Logs.LogEvent;
using LogRequest = Bravinor.A1.SelfCare.Model.Logs.LogRequest;

namespace NORVARIO.SelfCare.App.Services
{
    public partial class SelfCareService : ISelfCareService
    {
        /// <summary>
        /// Cache lifetimes in minutes, because FetchAndCache passes them to TimeSpan.FromMinutes;
        /// CacheDurationLong of 3600 is therefore 60 hours, not one hour.
        /// </summary>
        private const int CacheDurationBrief = 1;
        private const int CacheDurationShort = 5;
        private const int CacheDurationMedium = 20;
        private const int CacheDurationNormal = 60;
        private const int CacheDurationLong = 3600;

        private const string MobilePaymentsId = "MobilePayments";

        private const string AppId = "{960F9347-00F5-4034-BCEC-E96A9EBC48BE}";
        private WebApiClient _client;
        private readonly IVocSurveyClient _vocSurveyClient;
        private readonly ILoggerService _loggerService;
        private readonly AsyncPolicy _policyRetry3XAndLog;
        private readonly AsyncPolicy _policyRetryWaitX;
        private readonly AsyncPolicy _policyNoOp;
        private readonly AsyncPolicy _policyExceptionsOnly;

        /// <summary>
        /// Static, so every instance shares one cache, yet each constructor call replaces it with a
        /// new empty one.
        /// </summary>
        private static ICacheManager<object> _cacheManager;
        /// <summary>
        /// Holds a single slot, so when several retries hit an expired token at once, their
        /// re-logins run one after another.
        /// </summary>
        private SemaphoreSlim _semaphore;

        /// <summary>
        /// With no arguments the model carries ErrorCode "TechnicalError" and the
        /// server-unreachable description, which HandleExceptions uses as its fallback.
        /// </summary>
        private static Model<T> CreateErrorModel<T>(string errorDescription = null, string errorCode = null, bool hasError = true)
        {
            return new Model<T>
            {
                Result = default,
                HasError = hasError,
                ErrorCode = errorCode ?? "TechnicalError",
                ErrorDescription = errorDescription ?? ServiceErrorDescription.ServerUnreachable
            };
        }

        /// <summary>
        /// Builds the request identity from the active subscriber; GetLoginRequestBase below uses
        /// the login subscriber's fields instead.
        /// </summary>
        private RequestBase GetRequestBase()
        {
            return new RequestBase
            {
                Ban = XApp.UserProfile.ActiveSubscriberBan,
                Ben = XApp.UserProfile.ActiveSubscriberBen,
                Service = XApp.UserProfile.ActiveSubscriberService,
                ServiceType = XApp.UserProfile.ActiveService,
            };
        }

        private RequestBase GetLoginRequestBase()
        {
            return new RequestBase
            {
                Ban = XApp.UserProfile.LoginSubscriberBan,
                Ben = XApp.UserProfile.LoginSubscriberBen,
                Service = XApp.UserProfile.LoginSubscriberService,
                ServiceType = XApp.UserProfile.LoginService,
            };
        }

        /// <summary>
        /// The check runs once, when the delegate is handed to the policy, not on each retry, so a
        /// connection lost between retries is not detected here.
        /// </summary>
        private Func<Task<T>> HandleNetworkConnection<T>(Func<Task<T>> apiMethod)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                throw new NetworkConnectionUnavailableException();
            }

            return apiMethod;
        }

        private Func<Task> HandleNetworkConnection(Func<Task> apiMethod)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                throw new NetworkConnectionUnavailableException();
            }

            return apiMethod;
        }

        /// <summary>
        /// Maps an exception to an error model. callerName is filled in by the compiler with the
        /// calling method's name and appears in each log line.
        /// </summary>
        private Model<T> HandleExceptions<T>(
            Exception ex,
            [CallerMemberName] string callerName = "",
            bool doNotLogNotFound = false)
        {
            Model<T> response = CreateErrorModel<T>();

            if (ex is NetworkConnectionUnavailableException)
            {
                _loggerService.Error(ex, $"Action:{callerName}[NetworkConnectionUnavailableException]");
                response = CreateErrorModel<T>(ServiceErrorDescription.InternetConnectionUnavailable, "InternetConnectionUnavailable");
            }
            else if (ex is WebApiException wex && (int)wex.HttpStatusCode < 500)
            {
                // Within this branch only a 404 is logged, and only when doNotLogNotFound is
                // false; other 4xx statuses are returned without logging.
                if (!doNotLogNotFound && wex.HttpStatusCode == HttpStatusCode.NotFound)
                {
                    _loggerService.Error(ex, $"HttpStatus[{wex.HttpStatusCode}] Action:{callerName}[{wex.ErrorCode}]");
                }
                
                response.ErrorCode = wex.ErrorCode;
                response.ErrorDescription = wex.ErrorCode != null && wex.ErrorCode.StartsWith("MAX") ? wex.ErrorMessage : wex.LocalizedErrorMessage;
                response.ValidationErrors = wex.ValidationErrors;
            }
            else if (ex is WebApiException wae && ErrorCodes.SystemUpgradeInProgress.Equals(wae.ErrorCode))
            {
                _loggerService.Error(ex, $"HttpStatus[{wae.HttpStatusCode}] Action:{callerName}[{wae.ErrorCode}]");
                response.ErrorCode = wae.ErrorCode;
                response.ErrorDescription = wae.ErrorMessage;
            }
            else
            {
                _loggerService.Error(ex, "Action:" + callerName);
            }

            return response;
        }

        /// <summary>
        /// The cache key is the caller's method name, so every call from one method shares one
        /// entry whatever its arguments. For example, a second GetOfficesAsync within 60 hours
        /// returns the stored Offices without any request.
        /// </summary>
        private async Task<T> FetchAndCache<T>(Func<Task<T>> apiMethod, AsyncPolicy policy, int cacheDuration = CacheDurationBrief, [CallerMemberName] string callerName = "")
        {
            if (_cacheManager.Exists(callerName))
            {
                return _cacheManager.Get<T>(callerName);
            }

            var sw = new Stopwatch();
            sw.Start();
            var result = await policy.ExecuteAsync(HandleNetworkConnection(apiMethod));
            sw.Stop();
            _loggerService.Trace("WebApiCallSuccess", $"{callerName}: duration={sw.ElapsedMilliseconds}ms");

            // Stored with absolute expiry, so reads do not extend the lifetime; if the call
            // throws, nothing is cached and the next call tries again.
            _cacheManager.Add(callerName, result);
            _cacheManager.Expire(callerName, ExpirationMode.Absolute, TimeSpan.FromMinutes(cacheDuration));

            return result;
        }

        /// <summary>
        /// Returns the policy's task without awaiting it, so the caller's await sees its
        /// exceptions. A throw from the connectivity check leaves this method at once and still
        /// lands in the caller's try block.
        /// </summary>
        private Task<T> Fetch<T>(Func<Task<T>> apiMethod, AsyncPolicy policy, [CallerMemberName] string callerName = "")
        {
            var sw = new Stopwatch();
            sw.Start();
            var task = policy.ExecuteAsync(HandleNetworkConnection(apiMethod));
            sw.Stop();
            _loggerService.Trace("WebApiCallSuccess", $"{callerName}: duration={sw.ElapsedMilliseconds}ms");

            return task;
        }

        private Task Invoke(Func<Task> apiMethod, AsyncPolicy policy, [CallerMemberName] string callerName = "")
        {
            var sw = new Stopwatch();
            sw.Start();
            var task = policy.ExecuteAsync(HandleNetworkConnection(apiMethod));
            sw.Stop();
            _loggerService.Trace("WebApiCallSuccess", $"{callerName}: duration={sw.ElapsedMilliseconds}ms");

            return task;
        }

        /// <summary>
        /// Rebuilds the API client against the URI of XApp.SelectedServerType, with the same user
        /// agent the constructor builds. Cached results are kept and may still come from the
        /// previous server.
        /// </summary>
        public void ToggleServerType()
        {
            var appVersion = XApp.AppVersion;
            var uuid = XApp.UUID;
            var os = DeviceInfo.Platform;
            var device = DeviceInfo.Idiom;
            var model = DeviceInfo.Model;
            var version = DeviceInfo.Version;
            var versionNumber = DeviceInfo.VersionString;

            var str = $"App/{appVersion} UUID/{uuid} OS/{os} Device/{device} Model/{model} Version/{version} VersionNumber/{versionNumber}";
            // Empty device values leave "/ " in the string, so "Model/ Version/..." becomes
            // "Model/[missing] Version/..."; commas become dots.
            str = str.Replace("/ ", "/[missing]").Replace(",", ".");
            var httpClient = new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(60),
                BaseAddress = new Uri(XApp.ServiceUris[XApp.SelectedServerType])
            };
            _client = new WebApiClient(httpClient)
            {
                UserAgent = str,
            };

            ((XApp)Application.Current).ActiveServiceUriUpdated();
        }

        public SelfCareService(ILoggerService loggerService)
        {
            // False is passed to WithMicrosoftMemoryCacheHandle, and the resulting cache replaces
            // the static one shared by all instances.
            _cacheManager = CacheFactory.Build(
                p =>
                {
                    p.WithMicrosoftMemoryCacheHandle(false);
                });

            _loggerService = loggerService;
            var appVersion = XApp.AppVersion;
            var uuid = XApp.UUID;
            var os = DeviceInfo.Platform;
            var device = DeviceInfo.Idiom;
            var model = DeviceInfo.Model;
            var version = DeviceInfo.Version;
            var versionNumber = DeviceInfo.VersionString;

            var str = $"App/{appVersion} UUID/{uuid} OS/{os} Device/{device} Model/{model} Version/{version} VersionNumber/{versionNumber}";
            str = str.Replace("/ ", "/[missing]").Replace(",", ".");
            var httpClient = new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(60),
                BaseAddress = new Uri(XApp.ServiceUris[XApp.SelectedServerType])
            };
            _client = new WebApiClient(httpClient)
            {
                UserAgent = str,
            };
            // Must exist before any call runs under _policyRetry3XAndLog, since its token-expiry
            // handler waits on it.
            _semaphore = new SemaphoreSlim(1);
            _vocSurveyClient = RestService.For<IVocSurveyClient>(XApp.VocSurveyUri);
            ((XApp)Application.Current).ActiveServiceUriUpdated();

            // Retries any exception six times, waiting 1, 2, 4, 8, 16 and 32 seconds, so one call
            // can make seven attempts over about 63 seconds of waiting.
            _policyRetryWaitX = Policy.Handle<Exception>()
                .WaitAndRetryAsync(new[]
                {
                    TimeSpan.FromSeconds(1),
                    TimeSpan.FromSeconds(2),
                    TimeSpan.FromSeconds(4),
                    TimeSpan.FromSeconds(8),
                    TimeSpan.FromSeconds(16),
                    TimeSpan.FromSeconds(32),
                });

            // Retries timeouts and web API errors up to three times, so there are at most four
            // attempts. Statuses 400, 401 and 403 are not retried unless the error code is
            // "TokenExpired".
            _policyRetry3XAndLog =
                Policy.Handle<TimeoutException>()
                    .Or<WebApiException>(e => (e.ErrorCode == "TokenExpired" || (e.HttpStatusCode != HttpStatusCode.BadRequest &&
                                    e.HttpStatusCode != HttpStatusCode.Forbidden &&
                                    e.HttpStatusCode != HttpStatusCode.Unauthorized)))
                    .RetryAsync(3, async (exception, count, context) =>
                    {
                        _loggerService.Error(exception, $"WebApiRetryPolicy [Count:{count}]");

                        // On an expired token the handler logs in again before the next attempt
                        // runs, so the retried call runs after the new login.
                        if (exception is WebApiException wae && wae.ErrorCode == "TokenExpired")
                        {
                            _loggerService.Trace("WebApiRetryPolicy", "TokenExpired");
                            await _semaphore.WaitAsync();
                            {
                                try
                                {
                                    await LoginUserAsyncV3(true);
                                }
                                finally
                                {
                                    _semaphore.Release();
                                }
                            }

                        }
                    });

            // RetryAsync(0) never retries, so handled ApiExceptions still reach the caller.
            _policyExceptionsOnly =
                Policy.Handle<ApiException>()
                    .RetryAsync(0);

            // Runs the delegate once, with no retry or handling.
            _policyNoOp = Policy.NoOpAsync();
        }

        public void InvalidateCache(string cacheKey)
        {
            _cacheManager.Remove(cacheKey);
            _loggerService.Trace("InvalidateCache", $"CacheKey [{cacheKey}] invalidated!");
        }

        public void InvalidateAllCaches()
        {
            _cacheManager.Clear();
            _loggerService.Trace("InvalidateCache", $"Cache reset!");
        }

        /// <summary>
        /// Sends a copy of the queue's current contents and does not dequeue them. Clearing the
        /// queue is up to the caller, and a failure after all retries is only traced, never
        /// rethrown.
        /// </summary>
        public async Task DispatchEventsAsync(ConcurrentQueue<LogEvent> events)
        {
            try
            {
                if (events != null && !events.IsEmpty)
                {
                    await _policyRetryWaitX.ExecuteAsync(() => _client.SendLogsAsync(new LogRequest()
                    {

                        SecretKey = "LOG_SECRET_KEY_PLACEHOLDER",
                        Application = Bravinor.A1.SelfCare.Model.Logs.Application.Mobile,
                        Logs = new List<LogEvent>(events)
                    }));
                }
            }
            catch
            {
                _loggerService.Trace("DispatchEvents", "Failed to dispatch last logs");
            }
        }

        /// <summary>
        /// Uses its own HttpClient with a native handler and the office-hours URI, not the shared
        /// API client. The client is created even when the cached result is returned.
        /// </summary>
        public async Task<Model<Offices>> GetOfficesAsync()
        {
            var response = new Model<Offices>();
            var httpClient = new HttpClient(new NativeMessageHandler())
            {
                Timeout = TimeSpan.FromSeconds(60),
                BaseAddress = new Uri(XApp.ApplicationConfig.OdpiralniCasiUri)
            };

            try
            {
                // Results are cached for CacheDurationLong. The outer retry restarts the whole
                // paged fetch, and each page request has its own retries, so attempts multiply for
                // failures the policy handles.
                response.Result = await FetchAndCache(
                    () => FetchAllOfficePages(httpClient),
                    _policyRetry3XAndLog,
                    CacheDurationLong);
            }
            catch (Exception e)
            {
                response = HandleExceptions<Offices>(e);
            }

            return response;
        }

        /// <summary>
        /// Reads page 1 from the base address, then appends the locations of pages 2 through
        /// TotalPages. For example, TotalPages = 3 makes requests to the base URI and then to
        /// "&amp;page=2" and "&amp;page=3".
        /// </summary>
        private async Task<Offices> FetchAllOfficePages(HttpClient client)
        {
            Offices offices = JsonConvert.DeserializeObject<Offices>(
                await _policyRetry3XAndLog.ExecuteAsync(() => client.GetStringAsync(string.Format("{0}", client.BaseAddress))));
            
            if (offices.Parameters.TotalPages > 1)
            {
                for (var i = 2; i <= offices.Parameters.TotalPages; i++)
                {
                    // Copies the loop index so each retried lambda uses the page it was created
                    // for and not a later value of i.
                    var page = i;
                    Offices result = JsonConvert.DeserializeObject<Offices>(
                        await _policyRetry3XAndLog.ExecuteAsync(() => client.GetStringAsync(string.Format("{0}&page={1}", client.BaseAddress, page))));
                    offices.Locations.AddRange(result.Locations);
                }
            }

            return offices;
        }

        /// <summary>
        /// Not cached, so each call goes to the server.
        /// </summary>
        public async Task<Model<AppConfiguration>> GetAppConfigurationAsync()
        {
            var response = new Model<AppConfiguration>();
            try
            {
                response.Result = await Fetch(
                    () => _client.MobileApp().GetAppConfigurationAsync(),
                    _policyRetry3XAndLog);
            }
            catch (Exception e)
            {
                response = HandleExceptions<AppConfiguration>(e);
            }

            return response;
        }

        /// <summary>
        /// Maps the option type to one options endpoint. Types not listed return a model with
        /// HasError set, a null Result and no error code or description.
        /// </summary>
        public async Task<Model<List<OptionModel>>> GetOptionDetailsForServiceAsync(OptionTypeEnum optionType, RequestBase requestBase)
        {
            var response = new Model<List<OptionModel>>();
            try
            {
                switch (optionType)
                {
                    case OptionTypeEnum.PublicAdministrationOption:

                        response.Result = await Fetch(() => _client.Options().GetPublicAdministrationOptionsAsync(requestBase), _policyRetry3XAndLog);
                        break;
                    case OptionTypeEnum.MessageOption:
                        response.Result = await Fetch(() => _client.Options().GetMessagesOptionsAsync(requestBase), _policyRetry3XAndLog);
                        break;
                    case OptionTypeEnum.CallOption:
                        response.Result = await Fetch(() => _client.Options().GetCallOptionsAsync(requestBase), _policyRetry3XAndLog);
                        break;
                    case OptionTypeEnum.Data:
                        response.Result = await Fetch(() => _client.Options().GetDataOptionsAsync(requestBase), _policyRetry3XAndLog);
                        break;
                    case OptionTypeEnum.RoamingOption:
                        response.Result = await Fetch(() => _client.Options().GetRoamingOptionsAsync(requestBase), _policyRetry3XAndLog);
                        break;
                    case OptionTypeEnum.OtherOption:
                        response.Result = await Fetch(() => _client.Options().GetOtherOptionsAsync(requestBase), _policyRetry3XAndLog);
                        break;
                    case OptionTypeEnum.InternetSpeed:
                        response.Result = await Fetch(() => _client.Options().GetInternetSpeedsOptionsAsync(requestBase), _policyRetry3XAndLog);
                        break;
                    // The three TV option types ignore the passed requestBase and build one from
                    // the active subscriber's TV service with the TV subscription type.
                    case OptionTypeEnum.TvExclusiveOption:
                        response.Result = await Fetch(() => _client.Options().GetTvExclusiveProgramsOptionsAsync(new RequestBase
                        {
                            Ban = XApp.UserProfile.ActiveSubscriberBan,
                            Ben = XApp.UserProfile.ActiveSubscriberBen,
                            Service = XApp.UserProfile.ActiveSubscriberTvService,
                            ServiceType = SubscriberServiceType.TvSubscription,
                        }), _policyRetry3XAndLog);
                        break;
                    case OptionTypeEnum.TvVodOption:
                        response.Result = await Fetch(() => _client.Options().GetTvVodOptionsAsync(new RequestBase
                        {
                            Ban = XApp.UserProfile.ActiveSubscriberBan,
                            Ben = XApp.UserProfile.ActiveSubscriberBen,
                            Service = XApp.UserProfile.ActiveSubscriberTvService,
                            ServiceType = SubscriberServiceType.TvSubscription,
                        }), _policyRetry3XAndLog);
                        break;
                    case OptionTypeEnum.TvOtherOption:
                        response.Result = await Fetch(() => _client.Options().GetTvOtherOptionsAsync(new RequestBase
                        {
                            Ban = XApp.UserProfile.ActiveSubscriberBan,
                            Ben = XApp.UserProfile.ActiveSubscriberBen,
                            Service = XApp.UserProfile.ActiveSubscriberTvService,
                            ServiceType = SubscriberServiceType.TvSubscription,
                        }), _policyRetry3XAndLog);
                        break;
                    case OptionTypeEnum.A1Play:
                        response.Result = await Fetch(() => _client.Options().GetPlayOptionsAsync(requestBase), _policyRetry3XAndLog);
                        break;
                    case OptionTypeEnum.A1PlayPrepaid:
                        response.Result = await Fetch(() => _client.Options().GetPrepaidA1PlayOptionsAsync(requestBase), _policyRetry3XAndLog);
                        break;

                    case OptionTypeEnum.SimplOptions:
                        response.Result = await Fetch(() => _client.Options().GetPrepaidOptionsAsync(requestBase), _policyRetry3XAndLog);
                        break;
                    // Unlike HandleExceptions, no error code or description is filled in here, so
                    // callers should check HasError rather than ErrorCode.
                    default:
                        response.HasError = true;
                        break;
                }
            }
            catch (Exception e)
            {
                response = HandleExceptions<List<OptionModel>>(e);
            }

            return response;
        }
    }
}
