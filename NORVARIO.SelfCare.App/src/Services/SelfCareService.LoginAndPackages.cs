/*
 * Wraps the self-care client's account, SMS verification, login, package, usage and
 * customer-profile calls, returning each outcome as an M.Model instead of throwing. Every method
 * follows one pattern: build a request, pass it to Invoke, Fetch or FetchAndCache with
 * _policyRetry3XAndLog and a name or cache key, and turn any exception into the returned model
 * through HandleExceptions. The methods share state on _client (Token, RefreshToken, TokenExpires,
 * CorrelationId) and on XApp.UserProfile. SendSmsVerificationCodeAsync can set a limited token.
 * VerifySmsCodeAsync and LoginUserWithSmsAsync then store the token the code check returns.
 * LoginUserAsyncV3 sets the token, its expiry and the active profile.
 */
using NORVARIO.SelfCare.App.Domain.User;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Usage;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Threading.Tasks;
using M = NORVARIO.SelfCare.App.Domain;
using MAuth = Bravinor.A1.SelfCare.Model.Auth;
using MCustomerInformation = Bravinor.A1.SelfCare.Model.CustomerInformation;
using MPackage = Bravinor.A1.SelfCare.Model.Packages;

namespace NORVARIO.SelfCare.App.Services
{
    public partial class SelfCareService : ISelfCareService
    {
        /// <summary>
        /// Result starts as true and is never set from the server reply, so a unique service shows
        /// up only as a call that completes; any exception becomes the model built by
        /// HandleExceptions.
        /// </summary>
        public async Task<M.Model<bool>> VerifySubscriberServiceUniqueAsync(string service, Bravinor.A1.SelfCare.Model.SubscriberServiceType serviceType)
        {
            var response = new M.Model<bool> { Result = true };

            try
            {
                await this.Invoke(() => _client.UserAccount().VerifySubscriberServiceUniqueAsync(new Bravinor.A1.SelfCare.Model.UserAccount.VerifyServiceRequest { SubscriberService = service, SubscriberServiceType = serviceType }), _policyRetry3XAndLog, nameof(VerifySubscriberServiceUniqueAsync));
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<bool>(e, nameof(VerifySubscriberServiceUniqueAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Uses the same success-by-completion pattern as the uniqueness check: Result stays true
        /// unless the registration call throws.
        /// </summary>
        public async Task<M.Model<bool>> RegisterUserAsync(string firstname, string lastname, string gender, string username, string password, string email, bool disable2fa)
        {
            var response = new M.Model<bool> { Result = true };

            try
            {

                await this.Invoke(() => _client.UserAccount().RegisterUserAsync(new Bravinor.A1.SelfCare.Model.UserAccount.RegisterUserRequest
                {
                    FirstName = firstname,
                    LastName = lastname,
                    Username = username,
                    Password = password,
                    Email = email,
                    Gender = gender,
                    Disable2FA = disable2fa
                }), _policyRetry3XAndLog, nameof(RegisterUserAsync));
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<bool>(e, nameof(RegisterUserAsync), false);
            }

            return response;
        }

        /// <summary>
        /// With no msisdn, the account's Ban and Ben come from GetRequestBase, and its Service
        /// becomes the target number. With an msisdn, Ban and Ben are sent as null, and only the
        /// number and the operation go out.
        /// </summary>
        public async Task<M.Model<OneTimeVerificationResponse>> SendSmsVerificationCodeAsync(string operation, string msisdn = null)
        {
            var response = new M.Model<OneTimeVerificationResponse>();
            // This runs before the try block and only when no number is given; otherwise
            // requestBase stays null, and the null-conditional reads below yield null.
            var requestBase = msisdn == null ? GetRequestBase() : null;

            try
            {
                var request = new SendSmsVerificationRequest
                {
                    Ban = requestBase?.Ban,
                    Ben = requestBase?.Ben,
                    Msisdn = msisdn ?? requestBase?.Service,
                    Operation = operation,
                };

                // Only the exact string "registration" clears the client token, so that request is
                // made with no token set on _client; every other operation keeps the current
                // token.
                if (request.Operation == "registration")
                {
                    _client.Token = null;
                }

                response.Result = await this.Fetch(() => _client.SendOneTimeVerificationCodeAsync(request), _policyRetry3XAndLog, nameof(SendSmsVerificationCodeAsync));

                // A returned limited token replaces the client token, so any later call through
                // _client, such as the code check, sees it; without one, the existing token is
                // kept.
                if (response.Result.LimitedToken != null)
                {
                    _client.Token = response.Result.LimitedToken;
                }
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<OneTimeVerificationResponse>(e, nameof(SendSmsVerificationCodeAsync), false);
            }

            return response;
        }

        /// <summary>
        /// There are three outcomes. A token with overrideToken true is stored on _client. A token
        /// with overrideToken false is only returned. A null token throws inside the try, so the
        /// caller receives the error model from HandleExceptions rather than the exception.
        /// </summary>
        public async Task<M.Model<MAuth.TokenResponse>> VerifySmsCodeAsync(string smsCode, long verificationId, bool overrideToken = true)
        {
            var response = new M.Model<MAuth.TokenResponse>();

            try
            {
                response.Result = await this.Fetch(() => _client.UserAccount().VerifySmsCodeAsync(new Bravinor.A1.SelfCare.Model.VerifyOneTimePasswordRequest
                {
                    SmsCode = smsCode,
                    SmsVerificationId = verificationId,
                }), _policyRetry3XAndLog, nameof(VerifySmsCodeAsync));

                if (response.Result.Token != null && overrideToken)
                {
                    _client.Token = response.Result.Token;
                }
                else if (response.Result.Token == null)
                {
                    throw new ArgumentNullException("Token", "Expected token is null");
                }
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<MAuth.TokenResponse>(e, nameof(VerifySmsCodeAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Unlike VerifySmsCodeAsync, a returned token is always stored on _client, and a null
        /// token is turned into an error model through the throw below.
        /// </summary>
        public async Task<M.Model<MAuth.TokenResponse>> LoginUserWithSmsAsync(string smsCode, long smsVerificationId)
        {
            var response = new M.Model<MAuth.TokenResponse>();

            try
            {
                response.Result = await this.Fetch(() => _client.GetTokenSmsAsync(new Bravinor.A1.SelfCare.Model.Auth.GetTokenSmsRequest
                {
                    SmsCode = smsCode,
                    SmsVerificationId = smsVerificationId,
                }), _policyRetry3XAndLog, nameof(LoginUserWithSmsAsync));

                if (response.Result.Token != null)
                {
                    _client.Token = response.Result.Token;
                }
                else
                {
                    throw new ArgumentNullException("Token", "Expected token is null");
                }
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<MAuth.TokenResponse>(e, nameof(LoginUserWithSmsAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Logs in with the saved Helpers.Settings credentials. In tokenExpiredMode it skips the
        /// server when the current token is still valid for over a minute. On success it stores the
        /// token, the refresh token and the local expiry, and rebuilds the active profile when the
        /// subscriber service changed.
        /// </summary>
        public async Task<M.Model<MAuth.GetTokenResponse>> LoginUserAsyncV3(bool tokenExpiredMode = false)
        {
            var tokenHandler = new JwtSecurityTokenHandler();
            var response = new M.Model<MAuth.GetTokenResponse>();

            if (tokenExpiredMode && _client.Token != null && _client.TokenExpires != null)
            {
                tokenHandler.ReadJwtToken(_client.Token);

                var tokenExpiresInMinutes = DateTime.Now.AddMinutes(1);

                // Both sides are local times, because TokenExpires is stored through ToLocalTime.
                // Example: expiry 10:30 and now 10:20 gives 10:21 < 10:30, so the login is
                // skipped. At 10:29:30, the value 10:30:30 is not earlier, so a new login runs.
                if (tokenExpiresInMinutes < _client.TokenExpires)
                {
                    // The model returned here has Result left at its default, as no token was
                    // fetched.
                    return response;
                }
            }

            try
            {
                // A new correlation id is set on the client before each login request.
                _client.CorrelationId = Guid.NewGuid().ToString();
                response.Result = await this.Fetch(() => _client.GetTokenV3(new MAuth.GetTokenRequest
                {
                    Username = Helpers.Settings.Username,
                    Password = Helpers.Settings.Password,
                    CorrelationToken = XApp.UUID,
                    ApplicationId = AppId,
                }), _policyRetry3XAndLog, nameof(LoginUserAsyncV3));

                _client.Token = response.Result.Token;
                _client.RefreshToken = response.Result.RefreshToken;
                // ValidTo is read from the newly issued JWT and converted to local time, so the
                // expiry check above compares like with like against DateTime.Now.
                var tokenDecoded = tokenHandler.ReadJwtToken(response.Result.Token);
                _client.TokenExpires = tokenDecoded.ValidTo.ToLocalTime();

                var tokenResult = response.Result;
                // The profile is rebuilt only when none exists or the token names a different
                // subscriber service. A repeat login for the same service keeps the existing
                // profile object and its values.
                if (XApp.UserProfile == null || XApp.UserProfile.ActiveSubscriberService != tokenResult.SubscriberService)
                {
                    // The owner flag is not sent directly; it is derived from whether the token's
                    // Roles list contains "User_Owner".
                    XApp.UserProfile = new ActiveUserProfile(
                        tokenResult.SubscriberServiceType,
                        tokenResult.Roles,
                        tokenResult.SubscriberType,
                        tokenResult.PackageType,
                        tokenResult.SubscriberService,
                        tokenResult.SubscriberBen,
                        tokenResult.SubscriberBan,
                        tokenResult.SubscriberServiceStatus,
                        tokenResult.Roles.Contains("User_Owner"),
                        tokenResult.IsPublicAdministrationUser,
                        tokenResult.IsSlovenianRailwayUser,
                        tokenResult.IsIncomingSmsEnabled,
                        tokenResult.IsParentalControlMaster);
                }
            }
            catch (Exception e)
            {
                // A failed login leaves _client with no token, while RefreshToken and TokenExpires
                // keep earlier values. Because Token is now null, the next tokenExpiredMode call
                // cannot take the early return and logs in again.
                _client.Token = null;
                response = this.HandleExceptions<MAuth.GetTokenResponse>(e, nameof(LoginUserAsyncV3), false);
            }

            return response;
        }

        /// <summary>
        /// Fetches the account's postpaid plans and caches them for CacheDurationBrief, with the
        /// method name as the key.
        /// </summary>
        public async Task<M.Model<List<MPackage.PackagePostpaidModel>>> GetPostpaidPackageListAsync()
        {
            var response = new M.Model<List<MPackage.PackagePostpaidModel>>();

            try
            {
                response.Result = await this.FetchAndCache(() => _client.Packages().GetPostpaidPlansAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, nameof(GetPostpaidPackageListAsync));
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<List<MPackage.PackagePostpaidModel>>(e, nameof(GetPostpaidPackageListAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Fetches the fixed-line plans in the same way as the postpaid list, under its own
        /// method-name key and the same brief duration.
        /// </summary>
        public async Task<M.Model<List<MPackage.PackagePostpaidLineUsernameModel>>> GetLineUsernamePackageListAsync()
        {
            var response = new M.Model<List<MPackage.PackagePostpaidLineUsernameModel>>();

            try
            {
                response.Result = await this.FetchAndCache(() => _client.Packages().GetFixedPlansAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, nameof(GetLineUsernamePackageListAsync));
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<List<MPackage.PackagePostpaidLineUsernameModel>>(e, nameof(GetLineUsernamePackageListAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Usage data uses CacheDurationShort, where the package lists use CacheDurationBrief.
        /// </summary>
        public async Task<M.Model<List<QuickUsageModel>>> GetUsageOverviewAsync()
        {
            var response = new M.Model<List<QuickUsageModel>>();

            try
            {
                response.Result = await this.FetchAndCache(() => _client.Usage().GetUsageOverviewAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationShort, nameof(GetUsageOverviewAsync));
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<List<QuickUsageModel>>(e, nameof(GetUsageOverviewAsync), false);
            }

            return response;
        }

        /// <summary>
        /// This is a separate usage endpoint with its own method-name key, so its result is cached
        /// apart from GetUsageOverviewAsync.
        /// </summary>
        public async Task<M.Model<List<QuickUsageModel>>> GetUsageOverviewGou4Async()
        {
            var response = new M.Model<List<QuickUsageModel>>();

            try
            {
                response.Result = await this.FetchAndCache(() => _client.Usage().GetUsageOverviewGOU4Async(GetRequestBase()), _policyRetry3XAndLog, CacheDurationShort, nameof(GetUsageOverviewGou4Async));
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<List<QuickUsageModel>>(e, nameof(GetUsageOverviewGou4Async), false);
            }

            return response;
        }

        /// <summary>
        /// Copies the account fields from GetRequestBase into a payments request limited to the
        /// current billing cycle, leaving ordering and paging unset.
        /// </summary>
        public async Task<M.Model<MobilePayments>> GetUsageMobilePaymentsAsync()
        {
            var response = new M.Model<MobilePayments>();

            try
            {
                var requestBase = GetRequestBase();
                var request = new UsageMobilePaymentsRequest
                {
                    ForCurrentBillingCycle = true,
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType
                };

                response.Result = await this.FetchAndCache(() => _client.Usage().GetUsageMobilePaymentsAsync(request), _policyRetry3XAndLog, CacheDurationShort, nameof(GetUsageMobilePaymentsAsync));
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<MobilePayments>(e, nameof(GetUsageMobilePaymentsAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Uses the same request as GetUsageMobilePaymentsAsync, plus newest-first ordering by
        /// dateTime and up to 1000 items per page. The different key keeps the two results cached
        /// separately.
        /// </summary>
        public async Task<M.Model<MobilePayments>> GetUsageMobilePaymentsExAsync()
        {
            var response = new M.Model<MobilePayments>();

            try
            {
                var requestBase = GetRequestBase();
                var request = new UsageMobilePaymentsRequest
                {
                    ForCurrentBillingCycle = true,
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType,
                    OrderBy = "dateTime",
                    SortOrder = "desc",
                    PageSize = 1000
                };

                response.Result = await this.FetchAndCache(() => _client.Usage().GetUsageMobilePaymentsAsync(request), _policyRetry3XAndLog, CacheDurationShort, nameof(GetUsageMobilePaymentsExAsync));
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<MobilePayments>(e, nameof(GetUsageMobilePaymentsExAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Fetches the logged-in account's full profile and caches it for CacheDurationMedium.
        /// </summary>
        public async Task<M.Model<MCustomerInformation.ProfileDataModel>> GetCustomerProfileAsync()
        {
            var response = new M.Model<MCustomerInformation.ProfileDataModel>();

            try
            {
                response.Result = await this.FetchAndCache(() => _client.Customer().GetCustomerProfileAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationMedium, nameof(GetCustomerProfileAsync));
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<MCustomerInformation.ProfileDataModel>(e, nameof(GetCustomerProfileAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Builds the request from the given number and service type alone, with no account ids, so
        /// it can run before a user has an account context.
        /// </summary>
        public async Task<M.Model<MCustomerInformation.BasicProfileDataModel>> GetCustomerProfileForRegistrationAsync(string msisdn, Bravinor.A1.SelfCare.Model.SubscriberServiceType serviceType)
        {
            var response = new M.Model<MCustomerInformation.BasicProfileDataModel>();

            try
            {
                var request = new Bravinor.A1.SelfCare.Model.RequestBase
                {
                    Service = msisdn,
                    ServiceType = serviceType
                };
                // The key carries both inputs, so each number and type pair is cached apart.
                // Example: msisdn "123" gives the key
                // "GetCustomerProfileForRegistrationAsync_123_" followed by the service type's
                // name.
                response.Result = await this.FetchAndCache(() => _client.Customer().GetBasicCustomerProfileAsync(request), _policyRetry3XAndLog, CacheDurationMedium, $"{nameof(GetCustomerProfileForRegistrationAsync)}_{msisdn}_{serviceType}");
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<MCustomerInformation.BasicProfileDataModel>(e, nameof(GetCustomerProfileForRegistrationAsync), false);
            }

            return response;
        }

        /// <summary>
        /// When isActivated is false, the plan is always fetched fresh and never cached. When it is
        /// true, it is cached for CacheDurationBrief under a key that includes packageId, so plans
        /// of different packages do not collide.
        /// </summary>
        public async Task<M.Model<MPackage.PackagePostpaidModel>> GetPostpaidPackagePlanAsync(string packageId, bool isActivated)
        {
            var response = new M.Model<MPackage.PackagePostpaidModel>();

            try
            {
                var requestBase = GetRequestBase();
                var request = new Bravinor.A1.SelfCare.Model.Packages.GetPackageRequest
                {
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType,
                    Id = packageId
                };

                if (!isActivated)
                {
                    response.Result = await this.Fetch(() => _client.Packages().GetPostpaidPlanAsync(request), _policyRetry3XAndLog, nameof(GetPostpaidPackagePlanAsync));
                }
                else
                {
                    response.Result = await this.FetchAndCache(() => _client.Packages().GetPostpaidPlanAsync(request), _policyRetry3XAndLog, CacheDurationBrief, $"{nameof(GetPostpaidPackagePlanAsync)}_{packageId}");
                }
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<MPackage.PackagePostpaidModel>(e, nameof(GetPostpaidPackagePlanAsync), false);
            }

            return response;
        }
        /// <summary>
        /// Mirrors GetPostpaidPackagePlanAsync for fixed plans, except that the cached branch uses
        /// one key shared by all packages.
        /// </summary>
        public async Task<M.Model<MPackage.PackagePostpaidLineUsernameModel>> GetLineUsernamePackagePlanAsync(string packageId, bool isActivated)
        {
            var response = new M.Model<MPackage.PackagePostpaidLineUsernameModel>();

            try
            {
                var requestBase = GetRequestBase();
                var request = new Bravinor.A1.SelfCare.Model.Packages.GetPackageRequest
                {
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType,
                    Id = packageId
                };

                if (!isActivated)
                {
                    response.Result = await this.Fetch(() => _client.Packages().GetFixedPlanAsync(request), _policyRetry3XAndLog, nameof(GetLineUsernamePackagePlanAsync));
                }
                else
                {
                    // The key stays the method name, which the fixed and TV orders invalidate, so a
                    // cached plan of another package is dropped first.
                    if (_cacheManager.Get<MPackage.PackagePostpaidLineUsernameModel>(nameof(GetLineUsernamePackagePlanAsync))?.Id != packageId)
                        InvalidateCache(nameof(GetLineUsernamePackagePlanAsync));
                    // Example: with plan "A" cached and packageId "B", the ids differ, so the
                    // entry is invalidated and plan B is fetched and cached. With nothing cached,
                    // Get yields null, so any non-null packageId also triggers the invalidation.
                    response.Result = await this.FetchAndCache(() => _client.Packages().GetFixedPlanAsync(request), _policyRetry3XAndLog, CacheDurationBrief, nameof(GetLineUsernamePackagePlanAsync));
                }
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<MPackage.PackagePostpaidLineUsernameModel>(e, nameof(GetLineUsernamePackagePlanAsync), false);
            }

            return response;
        }

        /// <summary>
        /// No account data is sent, so the same configuration list serves every user; it is cached
        /// for CacheDurationNormal under the method name.
        /// </summary>
        public async Task<M.Model<List<Bravinor.A1.SelfCare.Model.App.PackageGroupConfiguration>>> GetPostpaidPlansConfigurationAsync()
        {
            var response = new M.Model<List<Bravinor.A1.SelfCare.Model.App.PackageGroupConfiguration>>();

            try
            {
                response.Result = await this.FetchAndCache(() => _client.Packages().GetPostpaidPlansConfigurationAsync(), _policyRetry3XAndLog, CacheDurationNormal, nameof(GetPostpaidPlansConfigurationAsync));
            }
            catch (Exception e)
            {
                response = this.HandleExceptions<List<Bravinor.A1.SelfCare.Model.App.PackageGroupConfiguration>>(e, nameof(GetPostpaidPlansConfigurationAsync), false);
            }

            return response;
        }
    }
}
