/*
 * Gives typed access to a self-care web API over an HttpClient that the inherited RestClient
 * holds. Each endpoint method carries an HTTP verb and route attribute, sometimes marked
 * Anonymous, and passes its request and expected response type to the inherited SendAsync. The
 * parameterless factory methods build section objects around this same instance, so every section
 * shares its HttpClient and token state. The Execute overloads run a call and turn chosen
 * WebApiException status codes, plus cancellations and timeouts for value calls, into returned
 * error values. TokenHandlerAsync refreshes the access token behind a one-slot semaphore so that
 * concurrent callers do not refresh at the same time.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.Utils;
using Bravinor.A1.SelfCare.Client.WebApi;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.HealthCheck;
using Bravinor.A1.SelfCare.Model.Logs;
using Bravinor.A1.SelfCare.Model.ProductInformation;
using Bravinor.A1.SelfCare.Model.Subscriptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.Phone;
using Bravinor.A1.SelfCare.Model.Limitations;
using Bravinor.A1.SelfCare.Model.App;

namespace Bravinor.A1.SelfCare.Client
{
	/// <summary>
	/// Combines the fluent section factories, the direct endpoint calls and the error-wrapping
	/// Execute helpers on one client object.
	/// </summary>
	public class WebApiClient : RestClient, IWebApiClient
	{
		/// <summary>
		/// Gate for TokenHandlerAsync, held from the expiry check through the refresh call, so two
		/// callers cannot both see an expiring token and both send a refresh.
		/// </summary>
		private SemaphoreSlim _semaphore;

		public WebApiClient(HttpClient httpClient) : base(httpClient)
		{
			// An initial count of one admits a single caller at a time. Every path through
			// TokenHandlerAsync releases it exactly once.
			_semaphore = new SemaphoreSlim(1);
		}

		/// <summary>
		/// Each factory call makes a new section object with no caching. Sections keep no shared
		/// state apart from what they reach through this client.
		/// </summary>
		public IWidgets Widgets()
		{
			return new Widgets(this);
		}

		public ILimitations Limitations()
		{
			return new Limitations(this);
		}

		public ISSo SSo()
		{
			return new Sso(this);
		}

		public ITerms Terms()
		{
			return new Terms(this);
		}

		public IEventLogs EventLogs()
		{
			return new EventLogs(this);
		}

		public IBobPromoCode BobPromoCode()
		{
			return new BobPromoCode(this);
		}

		public IAdvertisementCampaigns AdvertisementCampaigns()
		{
			return new AdvertisementCampaigns(this);
		}

		public IMgm Mgm()
		{
			return new Mgm(this);
		}

		public IXploreTv XploreTv()
		{
			return new XploreTv(this);
		}

		public INetworkCapacity NetworkCapacity()
		{
			return new NetworkCapacityFluent(this);
		}

		public IEpgAndVod EpgAndVod()
		{
			return new EpgAndVod(this);
		}

		public IDirectBillPayment DirectBillPayment()
		{
			return new DirectBillPaymentFluent(this);
		}

		public IN2 N2()
		{
			return new N2(this);
		}

		public IEbillSubscribe EbillSubscribe()
		{
			return new EbillSubscribe(this);
		}

		public IBobBirthdayFluent BobBirthday()
		{
			return new BobBirthdayFluent(this);
		}

		public IBobAskUs BobAskUs()
		{
			return new BobAskUs(this);
		}

		public IBobSurvey BobSurvey()
		{
			return new BobSurvey(this);
		}

		public IDocuments Documents()
		{
			return new Documents(this);
		}

		public IBranchOffices BranchOffices()
		{
			return new BranchOffices(this);
		}

		public INetflix Netflix()
		{
			return new Netflix(this);
		}

		[Get("AdvertisingBanners")]
		public async Task<List<AdvertisingBanner>> GetAdvertisingBannersAsync()
		{
			return await SendAsync<List<AdvertisingBanner>>();
		}

		[Get("ProductCatalog/{Id}")]
		public async Task<Product> GetProductFromProductCatalogAsync(ProductCatalogRequest request)
		{
			return await SendAsync<Product>(request);
		}

		/// <summary>
		/// The three GetToken variants send the same request and response types. Their routes
		/// differ only in the api-version query value.
		/// </summary>
		[Post("Auth/Token")]
		public async Task<GetTokenResponse> GetToken(GetTokenRequest request)
		{
			return await SendAsync<GetTokenResponse>(request);
		}

		[Post("Auth/Token?api-version=2.0")]
		public async Task<GetTokenResponse> GetTokenV2(GetTokenRequest request)
		{
			return await SendAsync<GetTokenResponse>(request);
		}

		[Post("Auth/Token?api-version=3.0")]
		public async Task<GetTokenResponse> GetTokenV3(GetTokenRequest request)
		{
			return await SendAsync<GetTokenResponse>(request);
		}

		/// <summary>
		/// TokenHandlerAsync calls this method while it holds _semaphore, after checking that both
		/// tokens are present.
		/// </summary>
		[Post("Auth/RefreshToken")]
		[Anonymous]
		public async Task<RefreshTokenResponse> RefreshTokenAsync(RefreshTokenRequest request)
		{
			return await SendAsync<RefreshTokenResponse>(request);
		}

		[Post("Auth/TokenMobile")]
		public async Task<GetTokenResponse> GetTokenMobile(GetTokenMobileRequest request)
		{
			return await SendAsync<GetTokenResponse>(request);
		}

		[Post("Auth/TokenTv")]
		public async Task<GetTokenTvResponse> GetTokenTv(GetTokenTvRequest request)
		{
			return await SendAsync<GetTokenTvResponse>(request);
		}

		[Post("Auth/TokenSms")]
		public async Task<TokenResponse> GetTokenSmsAsync(GetTokenSmsRequest request)
		{
			return await SendAsync<TokenResponse>(request);
		}

		[Post("Auth/ValidateHmac")]
		public async Task ValidateHmac(ValidateHmacRequest request)
		{
			await SendAsync(request);
		}

		[Post("Auth/TokenHmac")]
		public async Task<TokenResponse> GetTokenHmac(GetTokenHmacRequest request)
		{
			return await SendAsync<TokenResponse>(request);
		}

		[Get("Auth/VerifyToken")]
		public async Task VerifyTokenAsync()
		{
			await SendAsync();
		}

		[Get("Subscriptions")]
		public async Task<List<Ban>> GetSubscriptionsAsync()
		{
			return await SendAsync<List<Ban>>();
		}

		[Get("Subscriptions?api-version=2.0")]
		public async Task<List<Ban>> GetSubscriptionsV2Async(GetSubscriptionsRequest request)
		{
			return await SendAsync<List<Ban>>(request);
		}

		[Get("Subscriptions/Flat")]
		public async Task<List<Subscriber>> GetSubscriptionsFlatAsync(GetSubscriptionsFlatRequest request)
		{
			return await SendAsync<List<Subscriber>>(request);
		}


		[Post("Subscriptions/Check")]
		public async Task<CheckSubscriptionsResponse> CheckSubscriptions(CheckSubscriptionsRequest request)
		{
			return await SendAsync<CheckSubscriptionsResponse>(request);
		}

		[Put("Subscriptions/FriendlyServiceName")]
		public async Task SetFriendlyServiceName(SetFriendlyServiceNameRequest request)
		{
			await SendAsync(request);
		}

		[Get("Installments")]
		public async Task<PhoneInstallmentsDataModel> GetPhoneInstallmentsAsync(PhoneInstallmentsRequest request)
		{
			return await SendAsync<PhoneInstallmentsDataModel>(request);
		}

		[Get("Installments/Hw")]
		public async Task<List<Installments>> ListHwInstallmentsAsync(RequestBase request)
		{
			return await SendAsync<List<Installments>>(request);
		}

		[Get("Limitations/MobilePayments/{Id}")]
		public async Task<MobilePaymentLimitation> GetLimitationsMobilePaymentAsync(LimitationsMobilePaymentRequest request)
		{
			return await SendAsync<MobilePaymentLimitation>(request);
		}

		[Get("Bindings")]
		public async Task<List<Binding>> GetBindingsInformationAsync(RequestBase request)
		{
			return await SendAsync<List<Binding>>(request);
		}

		[Post("SmsVerification")]
		public async Task<OneTimeVerificationResponse> SendOneTimeVerificationCodeAsync(SendSmsVerificationRequest request)
		{
			return await SendAsync<OneTimeVerificationResponse>(request);
		}

		[Post("SmsVerification/LineUsername")]
		public async Task<OneTimeVerificationResponse> SendSmsVerificationCodeLineUsernameAsync(SendSmsVerificationLineUsernameRequest request)
		{
			return await SendAsync<OneTimeVerificationResponse>(request);
		}

		[Post("OneTimePassword/Email")]
		public async Task<OneTimeVerificationResponse> SendOneTimePasswordOnEmailAsync(SendOneTimePasswordOnEmailRequest request)
		{
			return await SendAsync<OneTimeVerificationResponse>(request);
		}

		[Post("SmsVerification/Verify")]
		public Task VerifyOneTimePasswordAsync(VerifyOneTimePasswordRequest request)
		{
			// The task is returned directly rather than awaited. Callers see the same completion
			// and faults as with the awaited variants.
			return SendAsync(request);
		}

		[Get("Ping")]
		public async Task PingAsync()
		{
			await SendAsync();
		}
		[Post("App/AskUs")]
		public async Task AskUs(AskUsRequest request)
		{
			await SendAsync(request);
		}

		[Get("HealthCheck")]
		[Anonymous]
		public async Task<HealthCheckModel> GetHealthCheckReportAsync(HealthCheckReportRequest request)
		{
			// Builds the HTTP Basic credential "username:secret". For example, Username "a" and
			// SecretKey "b" give "a:b", whose UTF-8 bytes encode to "YTpi", so the header is
			// "Basic YTpi".
			var credentials = $"{request.Username}:{request.SecretKey}";
			var base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials));

			// The header is sent with this request alone, not set on the shared HttpClient.
			return await SendAsync<HealthCheckModel>(request, additionalHeaders: true, headers: h => h["Authorization"] = "Basic " + base64);
		}

		[Get("HealthCheck/Reset")]
		[Anonymous]
		public async Task ResetHealthCheckAsync()
		{
			await SendAsync();
		}

		[Get("HealthCheck/History")]
		[Anonymous]
		public async Task<List<HealthCheckHistory>> GetHealthCheckHistoryAsync(HealthCheckHistoryRequest request)
		{
			return await SendAsync<List<HealthCheckHistory>>(request);
		}

		[Post("Logs")]
		public async Task SendLogsAsync(LogRequest request)
		{
			await SendAsync(request);
		}

		/// <summary>
		/// Reads the underlying HttpClient's BaseAddress at each access, so it is null when no base
		/// address was set.
		/// </summary>
		public Uri BaseUrl => Client.BaseAddress;

		public IArchive Archive()
		{
			return new Archive(this);
		}

		public IUsage Usage()
		{
			return new Usage(this);
		}

		public IUsageOverview UsageOverview()
		{
			return new UsageOverview(this);
		}

		public IPackages Packages()
		{
			return new Packages(this);
		}

		public IOptions Options()
		{
			return new Options(this);
		}

		public IBills Bills()
		{
			return new Bills(this);
		}

		public IBillSettings BillSettings()
		{
			return new BillSettings(this);
		}

		public ICustomer Customer()
		{
			return new Customer(this);
		}

		public ICampaigns Campaigns()
		{
			return new Campaigns(this);
		}

		public IMobileApp MobileApp()
		{
			return new MobileApp(this);
		}

		public IDevice Device()
		{
			return new Device(this);
		}

		public IRoaming Roaming()
		{
			return new Roaming(this);
		}

		public IUserAccount UserAccount()
		{
			return new UserAccount(this);
		}

		public IPaymentOrders PaymentOrders()
		{
			return new PaymentOrders(this);
		}

		public ITopUps TopUps()
		{
			return new TopUps(this);
		}

		public ICloud Cloud()
		{
			return new Cloud(this);
		}

		public ICallSettings CallSettings()
		{
			return new CallSettings(this);
		}

		public ITribes Tribes()
		{
			return new Tribes(this);
		}

		public IConsents Consents()
		{
			return new Consents(this);
		}

		public IParentalControl ParentalControl()
		{
			return new ParentalControl(this);
		}

		public IPeriodicalNotifications PeriodicalNotifications()
		{
			return new PeriodicalNotifications(this);
		}

		public IPrepaidGroups PrepaidGroups()
		{
			return new PrepaidGroups(this);
		}

		public IPolls Polls()
		{
			return new Polls(this);
		}

		public IWebShop WebShop()
		{
			return new WebShop(this);
		}

		public IBobSubscription BobSubscription()
		{
			return new BobSubscription(this);
		}

		public IBobMnp BobMnp()
		{
			return new BobMnp(this);
		}

		public IBobFusion BobFusion()
		{
			return new BobFusion(this);
		}

		public IBobPhoneExport BobPhoneExport()
		{
			return new BobPhoneExport(this);
		}

		public IAutocomplete Autocomplete()
		{
			return new Autocomplete(this);
		}

		public IVasSubscriptions VasSubscriptions()
		{
			return new VasSubscriptions(this);
		}

		public ISim Sim()
		{
			return new Sim(this);
		}

		public INotifications Notifications()
		{
			return new WebApi.Notifications(this);
		}

		public IPushNotificationMappings PushNotifications()
		{
			return new PushNotificationMappings(this);
		}

        /// <summary>
        /// Passing null as the params array means no status filter: the overload below then turns
        /// every non-401 WebApiException into response.Error.
        /// </summary>
        public async Task<Response<T>> Execute<T>(Func<IWebApiClient, Task<T>> action)
        {
            return await Execute(action, null);
        }

        /// <summary>
        /// On success only Data is set. On a handled failure only Error is set, and HandleErrors
        /// runs before the response is returned. Unhandled WebApiExceptions, and any other
        /// exception type, propagate.
        /// </summary>
        public async Task<Response<T>> Execute<T>(Func<IWebApiClient, Task<T>> action, params HttpStatusCode[] statusCodesToHandle)
        {
            var response = new Response<T>();

            try
            {
                var data = await action(this);

                response.Data = data;

                return response;
            }
            catch (WebApiException e)
            {
                // A 401 is always rethrown, even when listed or when no filter is given, so
                // authorization failures never become a returned Error.
                if (statusCodesToHandle == null || statusCodesToHandle.Contains(e.HttpStatusCode))
                {
                    if (e.HttpStatusCode != HttpStatusCode.Unauthorized)
                    {
                        response.Error = e.ErrorModel;

                        HandleErrors(response);

                        return response;
                    }
                }

                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
            catch (TaskCanceledException e)
            {
                response.Error = new ErrorModel() { ErrorMessage = e.Message, StackTrace = e.StackTrace };

                HandleErrors(response);

                return response;
            }
            catch (TimeoutException e)
            {
                response.Error = new ErrorModel() { ErrorMessage = e.Message, StackTrace = e.StackTrace };

                HandleErrors(response);

                return response;
            }

        }

        /// <summary>
        /// Handles only 400 unless told otherwise. With the default, a 400 returns its ErrorModel
        /// while a 404 is rethrown.
        /// </summary>
        public async Task<ErrorModel> Execute(Func<IWebApiClient, Task> action, HttpStatusCode statusCodeToHandle = HttpStatusCode.BadRequest)
        {
            return await Execute(action, new[] { statusCodeToHandle });
        }

        /// <summary>
        /// Returns null on success, or the server's ErrorModel when the status is listed and is not
        /// 401. Every other exception propagates.
        /// </summary>
        public async Task<ErrorModel> Execute(Func<IWebApiClient, Task> action, params HttpStatusCode[] statusCodesToHandle)
        {
            try
            {
                await action(this);

                return null;
            }
            catch (WebApiException e)
            {
                if (statusCodesToHandle.Contains(e.HttpStatusCode) && e.HttpStatusCode != HttpStatusCode.Unauthorized)
                {
                    return e.ErrorModel;
                }

                throw;
            }
        }

        /// <summary>
        /// Returns true only when a refresh call succeeded. It returns false when there is nothing
        /// to refresh or the token is still fresh, and a failed refresh throws. Token, RefreshToken
        /// and TokenExpires live on RestClient and are changed here.
        /// </summary>
        public override async Task<bool> TokenHandlerAsync()
        {
            await _semaphore.WaitAsync();
            
            // Without an access token, a refresh token and an expiry there is nothing to refresh,
            // so nothing is sent.
            if (string.IsNullOrEmpty(Token) || string.IsNullOrEmpty(RefreshToken) || TokenExpires is null)
            {
                // These early returns sit outside the try/finally, so each one must release the
                // gate itself or later callers would wait forever.
                _semaphore.Release();

                return false;
            }

            // Refreshes one minute ahead of expiry. If the token expires at 10:05 and the time is
            // 10:03, then 10:04 < 10:05 and the method returns false. At 10:04:30 the check is
            // 10:05:30, which is not earlier, so it refreshes.
            if (DateTime.Now.AddMinutes(1) < TokenExpires.Value)
            {
                _semaphore.Release();

                return false;
            }

            var result = false;

            try
            {
                // Both the refresh token and the current access token are sent. Only the access
                // token and its expiry are replaced, and RefreshToken keeps its value.
                var response = await RefreshTokenAsync(new RefreshTokenRequest() { RefreshToken = RefreshToken, AccessToken = Token });

                Token = response.AccessToken;
                TokenExpires = response.AccessTokenExpires;

                result = true;
            }
            finally
            {
                _semaphore.Release();
            }

            return result;

        }

        /// <summary>
        /// Hook that the generic Execute calls after setting response.Error and before returning.
        /// It does nothing here, so subclasses can override it to log or react to handled failures.
        /// </summary>
        public virtual void HandleErrors<T>(Response<T> response)
        {
        }
    }
}
