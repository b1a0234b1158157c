/*
 * Declares the contract for a self-care web API client. It holds session values (token, token
 * expiry, refresh token, user agent, correlation id) and a read-only base URI. It hands out one
 * sub-interface per feature area through parameterless accessor methods, and it offers token,
 * subscription, verification and health-check calls directly. The Execute overloads take a
 * delegate that receives the client itself and return either a Response<T> or an ErrorModel, with
 * the status codes to treat as handled passed in as arguments.
 */
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.HealthCheck;
using Bravinor.A1.SelfCare.Model.Limitations;
using Bravinor.A1.SelfCare.Model.Logs;
using Bravinor.A1.SelfCare.Model.Phone;
using Bravinor.A1.SelfCare.Model.Subscriptions;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model.ProductInformation;
using Binding = Bravinor.A1.SelfCare.Model.Binding;

namespace Bravinor.A1.SelfCare.Client
{
    public interface IWebApiClient
    {
        string Token { get; set; }

        /// <summary>
        /// Nullable, so an unknown expiry can be told apart from any real date.
        /// </summary>
        DateTime? TokenExpires { get; set; }

        string RefreshToken { get; set; }

        /// <summary>
        /// Only a getter is declared, so callers cannot change the base address through this
        /// interface.
        /// </summary>
        Uri BaseUrl { get; }

        string UserAgent { get; set; }

        string CorrelationId { get; set; }

        /// <summary>
        /// The feature accessors are methods, not properties, so whether each call returns a new
        /// object or a shared one is left to the implementation.
        /// </summary>
        IArchive Archive();

        IUsage Usage();

        IPackages Packages();

        IOptions Options();

        IBills Bills();

        IBillSettings BillSettings();

        ICustomer Customer();

        ICampaigns Campaigns();

        IUserAccount UserAccount();

        IMobileApp MobileApp();

        IDevice Device();

        IRoaming Roaming();

        IPaymentOrders PaymentOrders();

        ITopUps TopUps();

        ICloud Cloud();

        IWidgets Widgets();

        ILimitations Limitations();

        ICallSettings CallSettings();

        ITribes Tribes();

        IConsents Consents();

        IParentalControl ParentalControl();

        IPeriodicalNotifications PeriodicalNotifications();

        IPrepaidGroups PrepaidGroups();

        IPolls Polls();

        ISSo SSo();

        IWebShop WebShop();

        IBobSubscription BobSubscription();

        IBobFusion BobFusion();

        IBobMnp BobMnp();

        /// <summary>
        /// Unlike its siblings, the return type here is IBobBirthdayFluent rather than an interface
        /// named after the method.
        /// </summary>
        IBobBirthdayFluent BobBirthday();

        IBobAskUs BobAskUs();

        ITerms Terms();

        IEventLogs EventLogs();
        IBobPhoneExport BobPhoneExport();

        IAutocomplete Autocomplete();

        IBobPromoCode BobPromoCode();

        IAdvertisementCampaigns AdvertisementCampaigns();

        IMgm Mgm();

        IXploreTv XploreTv();

        INetworkCapacity NetworkCapacity();

        IEpgAndVod EpgAndVod();

        IUsageOverview UsageOverview();

        IDirectBillPayment DirectBillPayment();

        IEbillSubscribe EbillSubscribe();

        IVasSubscriptions VasSubscriptions();

        IN2 N2();

        ISim Sim();

        IBobSurvey BobSurvey();

        IDocuments Documents();

        INetflix Netflix();

        INotifications Notifications();

        /// <summary>
        /// The method is named PushNotifications but returns IPushNotificationMappings.
        /// </summary>
        IPushNotificationMappings PushNotifications();

        IBranchOffices BranchOffices();

        /// <summary>
        /// GetToken, GetTokenV2 and GetTokenV3 share request and response types, so a caller can
        /// switch versions without changing its models.
        /// </summary>
        Task<GetTokenResponse> GetToken(GetTokenRequest request);

        Task<GetTokenResponse> GetTokenV2(GetTokenRequest request);

        Task<GetTokenResponse> GetTokenV3(GetTokenRequest request);

        /// <summary>
        /// The Async suffix is required, because a method cannot share the name of the RefreshToken
        /// property in the same type.
        /// </summary>
        Task<RefreshTokenResponse> RefreshTokenAsync(RefreshTokenRequest request);

        Task<GetTokenResponse> GetTokenMobile(GetTokenMobileRequest request);

        Task<GetTokenTvResponse> GetTokenTv(GetTokenTvRequest request);

        /// <summary>
        /// The SMS and HMAC token calls return TokenResponse, not the GetTokenResponse used by the
        /// other token calls.
        /// </summary>
        Task<TokenResponse> GetTokenSmsAsync(GetTokenSmsRequest request);

        Task ValidateHmac(ValidateHmacRequest request);

        Task<TokenResponse> GetTokenHmac(GetTokenHmacRequest request);

        /// <summary>
        /// Takes no parameters, so any token it verifies must come from somewhere other than an
        /// argument, such as the Token property.
        /// </summary>
        Task VerifyTokenAsync();
        Task<List<Binding>> GetBindingsInformationAsync(RequestBase request);

        Task<PhoneInstallmentsDataModel> GetPhoneInstallmentsAsync(PhoneInstallmentsRequest request);

        Task<List<Installments>> ListHwInstallmentsAsync(RequestBase request);

        /// <summary>
        /// The only subscription query without a request argument; the flat variant returns
        /// Subscriber items instead of a list of Ban.
        /// </summary>
        Task<List<Ban>> GetSubscriptionsAsync();
        Task<List<Subscriber>> GetSubscriptionsFlatAsync(GetSubscriptionsFlatRequest request);
        Task<List<Ban>> GetSubscriptionsV2Async(GetSubscriptionsRequest request);
        Task<CheckSubscriptionsResponse> CheckSubscriptions(CheckSubscriptionsRequest request);
        Task SetFriendlyServiceName(SetFriendlyServiceNameRequest request);

        Task<MobilePaymentLimitation> GetLimitationsMobilePaymentAsync(LimitationsMobilePaymentRequest request);
        Task<OneTimeVerificationResponse> SendOneTimeVerificationCodeAsync(SendSmsVerificationRequest request);
        Task<OneTimeVerificationResponse> SendSmsVerificationCodeLineUsernameAsync(SendSmsVerificationLineUsernameRequest request);
        Task<OneTimeVerificationResponse> SendOneTimePasswordOnEmailAsync(SendOneTimePasswordOnEmailRequest request);
        Task VerifyOneTimePasswordAsync(VerifyOneTimePasswordRequest request);

        Task PingAsync();
        /// <summary>
        /// The request type is qualified as Model.App because that namespace is not imported here.
        /// </summary>
        Task AskUs(Model.App.AskUsRequest request);
        Task SendLogsAsync(LogRequest request);
        /// <summary>
        /// Execute&lt;T&gt;(action) with no status codes binds to this overload rather than the
        /// params one, since C# prefers the normal form over an expanded params form.
        /// </summary>
        Task<Response<T>> Execute<T>(Func<IWebApiClient, Task<T>> action);

        /// <summary>
        /// Lets callers list the codes to handle, for example Execute(c =&gt;
        /// c.GetSubscriptionsAsync(), HttpStatusCode.NotFound, HttpStatusCode.Conflict).
        /// </summary>
        Task<Response<T>> Execute<T>(Func<IWebApiClient, Task<T>> action,
            params HttpStatusCode[] statusCodesToHandle);

        /// <summary>
        /// Called with only a delegate, or with a single code, C# picks this overload over the
        /// params one, so a delegate alone is handled with BadRequest.
        /// </summary>
        Task<ErrorModel> Execute(Func<IWebApiClient, Task> action,
            HttpStatusCode statusCodeToHandle = HttpStatusCode.BadRequest);

        Task<ErrorModel> Execute(Func<IWebApiClient, Task> action,
            params HttpStatusCode[] statusCodesToHandle);

        /// <summary>
        /// Takes the same Response&lt;T&gt; shape that the generic Execute overloads return.
        /// </summary>
        void HandleErrors<T>(Response<T> response);

        #region HealthCheck
        Task<HealthCheckModel> GetHealthCheckReportAsync(HealthCheckReportRequest request);
        Task ResetHealthCheckAsync();
        Task<List<HealthCheckHistory>> GetHealthCheckHistoryAsync(HealthCheckHistoryRequest request);
        #endregion

        Task<List<AdvertisingBanner>> GetAdvertisingBannersAsync();
        Task<Product> GetProductFromProductCatalogAsync(ProductCatalogRequest request);
    }
}
