/*
 * Each method here builds a request for one customer-facing backend call, runs it through one of
 * the class's shared helpers, and wraps the outcome in a Model<T>. Most requests copy Ban, Ben,
 * Service and ServiceType from GetRequestBase(). Reads go through Fetch or FetchAndCache, and
 * writes go through Invoke, each with a policy field and the calling method's name. Every backend
 * call sits in a try block, and any exception replaces the whole response with the Model built by
 * HandleExceptions. After a successful write, some methods call InvalidateCache with a read
 * method's name so that the next read does not reuse an outdated entry.
 */
using Bravinor.A1.SelfCare.Client;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Extensions;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.Autocomplete;
using Bravinor.A1.SelfCare.Model.Bills.Discounts;
using Bravinor.A1.SelfCare.Model.Common;
using Bravinor.A1.SelfCare.Model.Consents;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.Limitations;
using Bravinor.A1.SelfCare.Model.Polls;
using Bravinor.A1.SelfCare.Model.UserAccount;
using Polly;
using Polly.Registry;

namespace NORVARIO.SelfCare.App.Services
{
    public partial class SelfCareService : ISelfCareService
    {
        /// <summary>
        /// Reads a single customer setting identified by key, scoped to the current account
        /// identifiers, and does not cache the result.
        /// </summary>
        public async Task<Model<UserSettings>> GetCustomerSettings(string key)
        {
            UserSettingRequest request;
            var response = new Model<UserSettings>();

            try
            {
                var ubody = GetRequestBase();
                request = new UserSettingRequest()
                {
                    Ban = ubody.Ban,
                    Ben = ubody.Ben,
                    Key = key,
                    Service = ubody.Service,
                    ServiceType = ubody.ServiceType
                };

                // This is the only call in this file that uses _policyNoOp; every other backend
                // call passes _policyRetry3XAndLog.
                response.Result =
                    await Fetch(() => _client.Customer().GetCustomerSettingAsync(request), _policyNoOp, nameof(GetCustomerSettings));
            }
            catch (Exception exception)
            {
                // Passes true as the third argument to HandleExceptions, where every other method
                // in this file passes false.
                response = HandleExceptions<UserSettings>(exception, nameof(GetCustomerSettings), true);
            }

            return response;
        }

        /// <summary>
        /// Creates or updates a typed key/value setting. keyType decides which one of the five
        /// typed fields receives val, and the rest stay null. For example, ValueTypeInt with a
        /// boxed 5 gives IntegerValue = 5 and null in the other four fields. If val's runtime type
        /// does not match keyType, the cast throws InvalidCastException, for instance a boxed int
        /// passed with ValueTypeDecimal. That exception lands in the catch block below. A null val
        /// gives null in the selected field.
        /// </summary>
        public async Task<Model<string>> AddOrUpdateCustomerSettingAsync(string key, KeyValueTypeEnum keyType, object val)
        {
            UserSettingUpsertRequest request;
            var response = new Model<string>();

            try
            {
                var ubody = GetRequestBase();

                request = new UserSettingUpsertRequest
                {
                    Service = ubody.Service,
                    Ban = ubody.Ban,
                    Ben = ubody.Ben,
                    ServiceType = ubody.ServiceType,
                    BoolValue = keyType == KeyValueTypeEnum.ValueTypeBool ? (bool?)val : null,
                    DateValue = keyType == KeyValueTypeEnum.ValueTypeDateTime ? (DateTime?)val : null,
                    DecimalValue = keyType == KeyValueTypeEnum.ValueTypeDecimal ? (decimal?)val : null,
                    IntegerValue = keyType == KeyValueTypeEnum.ValueTypeInt ? (int?)val : null,
                    StringValue = keyType == KeyValueTypeEnum.ValueTypeString ? (string)val : null,
                    KeyName = key,
                    KeyValueType = keyType.GetEnumAttribute().Name
                };

                // The value returned by Invoke is not used, so on success Result keeps its default
                // value.
                await Invoke(() => _client.Customer().AddOrUpdateCustomerSettingAsync(request), _policyRetry3XAndLog,
                    nameof(AddOrUpdateCustomerSettingAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<string>(exception, nameof(AddOrUpdateCustomerSettingAsync), false);
            }

            return response;
        }

        /// <summary>
        /// The eligibility result is cached for CacheDurationNormal under this method's name.
        /// ReconnectAccount clears that same entry.
        /// </summary>
        public async Task<Model<EligibilityCheck>> ReconnectEligibilityCheck()
        {
            var response = new Model<EligibilityCheck>();

            try
            {
                response.Result = await FetchAndCache(
                    () => _client.Limitations().ReconnectEligibilityCheckAsync(GetRequestBase()), _policyRetry3XAndLog,
                    CacheDurationNormal, nameof(ReconnectEligibilityCheck));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<EligibilityCheck>(exception, nameof(ReconnectEligibilityCheck), false);
            }

            return response;
        }

        /// <summary>
        /// Result starts as true and changes only when an exception replaces the whole response.
        /// unconfirmedPayments is passed to the backend unchanged.
        /// </summary>
        public async Task<Model<bool>> ReconnectAccount(string reconnectId, IList<UnconfirmedPaymentBase> unconfirmedPayments)
        {
            var response = new Model<bool> { Result = true };

            try
            {
                // The phone setting identified by reconnectId is sent with Activated = true.
                await Invoke(() => _client.Limitations().ReconnectAsync(new ReconnectRequest { Request = GetRequestBase(), UnconfirmedPayments = unconfirmedPayments, PhoneSetting = new PhoneSettingsBaseModel { Id = reconnectId, Activated = true, } })
                    , _policyRetry3XAndLog, nameof(ReconnectAccount));

                // This runs only if Invoke completed without throwing. After a successful
                // reconnect, the next ReconnectEligibilityCheck call has to query the backend
                // again instead of returning the cached pre-reconnect answer.
                InvalidateCache(nameof(ReconnectEligibilityCheck));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<bool>(exception, nameof(ReconnectAccount), false);
            }

            return response;
        }

        /// <summary>
        /// Sends only PlaceOfBirth plus the account identifiers through ChangeCustomerAccountAsync.
        /// </summary>
        public async Task<Model<bool>> UpdatePlaceOfBirthAsync(string placeOfBirth)
        {
            var response = new Model<bool> { Result = true };

            try
            {
                var ubody = GetRequestBase();

                await Invoke(() =>
                        _client.UserAccount().ChangeCustomerAccountAsync(new ChangeAccountDataRequest()
                        {
                            Ban = ubody.Ban,
                            Ben = ubody.Ben,
                            PlaceOfBirth = placeOfBirth,
                            Service = ubody.Service,
                            ServiceType = ubody.ServiceType
                        })
                    , _policyRetry3XAndLog, nameof(UpdatePlaceOfBirthAsync));

                // The cache entry is named by a string literal rather than nameof, so renaming the
                // method that uses this key will not update this line.
                InvalidateCache("GetProfileDataAsync");
            }
            catch (Exception exception)
            {
                response = HandleExceptions<bool>(exception, nameof(UpdatePlaceOfBirthAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Asks the polls API for a TNPS poll and caches the answer for CacheDurationNormal under
        /// this method's name.
        /// </summary>
        public async Task<Model<TnpsResponseModel>> IsEligibleForTnps()
        {
            TnpsRequest tnpsRequest;
            var response = new Model<TnpsResponseModel>();

            try
            {
                var ubody = GetRequestBase();

                // OnlineEvent and PollTriggerName are fixed strings, and IsMobileApp is always
                // true, so every caller gets the same trigger.
                tnpsRequest = new TnpsRequest
                {
                    Ben = ubody.Ben,
                    Ban = ubody.Ban,
                    OnlineEvent = "moj bob app",
                    PollTriggerName = "moj bob app",
                    ServiceType = ubody.ServiceType,
                    Service = ubody.Service,
                    IsMobileApp = true
                };

                response.Result = await FetchAndCache(() => _client.Polls().GetTnpsPoll(tnpsRequest), _policyRetry3XAndLog, CacheDurationNormal, nameof(IsEligibleForTnps));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<TnpsResponseModel>(exception, nameof(IsEligibleForTnps), false);
            }

            return response;
        }

        /// <summary>
        /// Loads the consent list for the app channel with Fetch, without caching.
        /// </summary>
        public async Task<Model<ConsentList>> GetConsents()
        {
            ConsentRequest request;
            var response = new Model<ConsentList>();

            try
            {
                var ubody = GetRequestBase();

                request = new ConsentRequest()
                {
                    Ben = ubody.Ben,
                    Ban = ubody.Ban,
                    Service = ubody.Service,
                    ServiceType = ubody.ServiceType,
                    UserChannel = UserChannel.APP
                };

                response.Result = await Fetch(() => _client.Consents().GetConsentsAsync(request), _policyRetry3XAndLog, nameof(GetConsents));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<ConsentList>(exception, nameof(GetConsents), false);
            }

            return response;
        }

        /// <summary>
        /// Result starts as true. If an exception is thrown, the whole response is replaced.
        /// </summary>
        public async Task<Model<bool>> SaveConsents(ConsentList consentList)
        {
            var response = new Model<bool> { Result = true };

            try
            {
                // This changes the caller's own ConsentList object, so the caller sees UserChannel
                // set to APP after the call.
                consentList.UserChannel = UserChannel.APP;

                await Invoke(() => _client.Consents().SaveConsentsAsync(consentList), _policyRetry3XAndLog, nameof(SaveConsents));

                // Clears the entry keyed by GetConsents' name. This happens only after the save
                // succeeded.
                InvalidateCache(nameof(GetConsents));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<bool>(exception, nameof(SaveConsents), false);
            }

            return response;
        }

        /// <summary>
        /// Uses the same request shape as GetConsents but calls IsEligibleAsync. The answer is
        /// cached only for CacheDurationShort.
        /// </summary>
        public async Task<Model<IsEligibleResponse>> IsUserEligibleForGdpr()
        {
            ConsentRequest request;
            var response = new Model<IsEligibleResponse>();

            try
            {
                var ubody = GetRequestBase();

                request = new ConsentRequest()
                {
                    Ben = ubody.Ben,
                    Ban = ubody.Ban,
                    Service = ubody.Service,
                    ServiceType = ubody.ServiceType,
                    UserChannel = UserChannel.APP
                };

                response.Result = await FetchAndCache(() => _client.Consents().IsEligibleAsync(request), _policyRetry3XAndLog, CacheDurationShort, nameof(IsUserEligibleForGdpr));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<IsEligibleResponse>(exception, nameof(IsUserEligibleForGdpr), false);
            }

            return response;
        }

        /// <summary>
        /// acceptAll and channels are sent as they are, together with the account identifiers and
        /// the APP channel.
        /// </summary>
        public async Task<Model<bool>> SaveQuickConsentsAsync(bool acceptAll, IList<QuickConsentCheckBox> channels)
        {
            SaveQuickConsentsRequest request;
            var response = new Model<bool> { Result = true };

            try
            {
                var ubody = GetRequestBase();

                request = new SaveQuickConsentsRequest
                {
                    ServiceType = ubody.ServiceType,
                    Service = ubody.Service,
                    Ben = ubody.Ben,
                    Ban = ubody.Ban,
                    AcceptAllChannels = acceptAll,
                    QuickConsentCheckBoxes = channels,
                    UserChannel = UserChannel.APP
                };

                await Invoke(() => _client.Consents().SaveQuickConsentsAsync(request), _policyRetry3XAndLog, nameof(SaveQuickConsentsAsync));

                // Clears the same cache key that SaveConsents clears, so both write paths reset
                // the GetConsents entry.
                InvalidateCache(nameof(GetConsents));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<bool>(exception, nameof(SaveQuickConsentsAsync), false);
            }

            return response;
        }

        /// <summary>
        /// This request carries ClientType.APP instead of the UserChannel field that the other
        /// consent requests set.
        /// </summary>
        public async Task<Model<QuickConsent>> GetQuickConsentsAsync()
        {
            var response = new Model<QuickConsent>();

            try
            {
                var ubody = GetRequestBase();

                response.Result = await Fetch(() =>
                        _client.Consents().GetQuickConsentsAsync(new GetQuickConsentsRequest
                        {
                            ClientType = ClientType.APP,
                            Ban = ubody.Ban,
                            Ben = ubody.Ben,
                            Service = ubody.Service,
                            ServiceType = ubody.ServiceType
                        })
                    , _policyRetry3XAndLog, nameof(GetQuickConsentsAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<QuickConsent>(exception, nameof(GetQuickConsentsAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Finds out how registration for msisdn is verified. The backend is queried only when the
        /// configuration exists and has PukRegistrationEnabled set.
        /// </summary>
        public async Task<Model<RegistrationTypeForServiceResponse>> GetRegistrationTypeForService(string msisdn)
        {
            var response = new Model<RegistrationTypeForServiceResponse>();

            // If ApplicationConfig is null, the null check stops evaluation, so
            // PukRegistrationEnabled is never read and the else branch runs.
            if (XApp.ApplicationConfig != null && XApp.ApplicationConfig.PukRegistrationEnabled)
            {
                try
                {
                    response.Result =
                    await Fetch(() => _client.UserAccount()
                        .GetRegistrationVerificationTypeForService(new RegistrationTypeForServiceRequest
                        {
                            Service = msisdn,
                            ServiceType = SubscriberServiceType.MOBILE
                        })
                        , _policyRetry3XAndLog, nameof(GetRegistrationTypeForService));
                }
                catch (Exception exception)
                {
                    response = HandleExceptions<RegistrationTypeForServiceResponse>(exception, nameof(GetRegistrationTypeForService), false);
                }
            }
            else
            {
                // No backend call and no try block here. The method returns SMS as the
                // verification channel directly.
                response.Result = new RegistrationTypeForServiceResponse
                {
                    RegistrationVerificationChannel = RegistrationVerificationChannel.SMS
                };
            }
            return response;
        }

        /// <summary>
        /// Sends only the msisdn. Unlike most methods here, the request carries none of the
        /// identifiers from GetRequestBase.
        /// </summary>
        public async Task<Model<AccountForRegistrationVerificationResponse>> VerifyAccountForRegistration(string msisdn)
        {
            AccountForRegistrationVerificationRequest request;
            var response = new Model<AccountForRegistrationVerificationResponse>();

            try
            {
                request = new AccountForRegistrationVerificationRequest
                {
                    Msisdn = msisdn
                };

                response.Result =
                    await Fetch(() => _client.UserAccount().VerifyAccountForRegistration(request),
                    _policyRetry3XAndLog, nameof(VerifyAccountForRegistration));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<AccountForRegistrationVerificationResponse>(exception, nameof(VerifyAccountForRegistration), false);
            }

            return response;
        }

        /// <summary>
        /// On success, this method also changes client state: the returned token becomes
        /// _client.Token for later calls.
        /// </summary>
        public async Task<Model<TokenResponse>> VerifyPukCodeAsync(string pukCode, string msisdn)
        {
            var response = new Model<TokenResponse>();
            try
            {
                response.Result =
                await Fetch(() => _client.UserAccount()
                    .VerifyPukCodeAsync(new VerifyPukCodeRequest { PukCode = pukCode, Msisdn = msisdn })
                    , _policyRetry3XAndLog, nameof(VerifyPukCodeAsync));

                // The token is stored before the null check below, so a non-null token is saved
                // even though the method then returns normally.
                if (response.Result.Token != null)
                {
                    _client.Token = response.Result.Token;
                }

                // A null token is treated as a failure. The thrown ArgumentNullException is caught
                // below and turned into an error Model, so callers never receive a Result whose
                // Token is null. If Result itself is null, reading .Token throws
                // NullReferenceException, which takes the same catch path.
                if (response.Result.Token == null)
                {
                    throw new ArgumentNullException(nameof(response.Result.Token), $"Expected token is null");
                }
            }
            catch (Exception exception)
            {
                response = HandleExceptions<TokenResponse>(exception, nameof(VerifyPukCodeAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Requests address suggestions matching a partial street string. The results are not
        /// cached.
        /// </summary>
        public async Task<Model<Addresses>> AddressSuggestionAsync(string addressPart)
        {
            AddressRequest request;
            var response = new Model<Addresses>();
            try
            {
                // Asks only for the first page, limited to 40 items, with ShowAllItems turned off.
                request = new AddressRequest
                {
                    Page = 1,
                    PageSize = 40,
                    ShowAllItems = false,
                    Street = addressPart
                };

                response.Result = await Fetch(() => _client.Autocomplete().AddressAsync(request)
                    , _policyRetry3XAndLog, nameof(AddressSuggestionAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<Addresses>(exception, nameof(AddressSuggestionAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Discount groups are cached for CacheDurationLong under this method's name.
        /// </summary>
        public async Task<Model<DiscountGroupsData>> GetDiscountGroupsAsync()
        {
            var response = new Model<DiscountGroupsData>();
            try
            {
                response.Result = await
                    FetchAndCache(() => _client.Bills().GetDiscountGroupsAsync(GetRequestBase()),
                        _policyRetry3XAndLog, CacheDurationLong, nameof(GetDiscountGroupsAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<DiscountGroupsData>(exception, nameof(GetDiscountGroupsAsync), false);
            }

            return response;
        }

        /// <summary>
        /// This is the only method in this file that uses a caller-supplied RequestBase instead of
        /// GetRequestBase(), so the caller decides which account is queried.
        /// </summary>
        public async Task<Model<List<IPhoneSettings>>> GetUsageBarrings(RequestBase requestBase)
        {
            var response = new Model<List<IPhoneSettings>>();

            try
            {
                response.Result = await Fetch(() => _client.Limitations().GetUsageBarrings(requestBase),
                    _policyRetry3XAndLog, nameof(GetUsageBarrings));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<List<IPhoneSettings>>(exception, nameof(GetUsageBarrings), false);
            }

            return response;
        }

        /// <summary>
        /// Benefits are requested for just the one discount group named in DiscountGroupNames.
        /// </summary>
        public async Task<Model<DiscountBenefitResponse>> GetDiscountBenefitsAsync()
        {
            DiscountBenefitRequest request;
            var response = new Model<DiscountBenefitResponse>();

            try
            {
                var ubody = GetRequestBase();

                request = new DiscountBenefitRequest()
                {
                    Ben = ubody.Ben,
                    Ban = ubody.Ban,
                    Service = ubody.Service,
                    ServiceType = ubody.ServiceType,
                    DiscountGroupNames = new List<string> { "A1Connect"}
                };

                // The result is cached for CacheDurationLong under this method's name, alongside
                // the GetDiscountGroupsAsync entry.
                response.Result = await FetchAndCache(() => _client.Bills().GetDiscountBenefitsAsync(request),
                    _policyRetry3XAndLog, CacheDurationLong, nameof(GetDiscountBenefitsAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<DiscountBenefitResponse>(exception, nameof(GetDiscountBenefitsAsync), false);
            }

            return response;
        }
    }
}
