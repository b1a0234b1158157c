/*
 * Turns self-care operations for usage barring, parental control, periodical notifications,
 * advertisement campaigns, TV program sets, HBO data, the customer survey and discounts into calls
 * on `_client` and `_vocSurveyClient`. Most methods copy Service, Ban, Ben and ServiceType from a
 * RequestBase into a request and run the client call through Fetch, FetchAndCache or Invoke. Each
 * of these calls gets a policy and the method's own name. Exceptions are caught and turned into a
 * Model by HandleExceptions, so a failure reaches the caller as a returned model. Setters call
 * InvalidateCache with the matching getter's name only after the server call has returned. The
 * survey methods share one cache marker under GetVocSurvey's name; while it exists, survey fetches
 * are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Tv;
using NORVARIO.SelfCare.App.Domain.VocSurvey;
using Bravinor.A1.SelfCare.Client;                        // WebApiClient
using Bravinor.A1.SelfCare.Model;                         // RequestBase, PhoneSetting, IPhoneSettings
using Bravinor.A1.SelfCare.Model.Options;                 // HboModel
using Bravinor.A1.SelfCare.Model.ParentalControl;		// BlockDataResponse

using Polly;
using CacheManager.Core;                                // ICacheManager<>, CacheItem<>, ExpirationMode

namespace NORVARIO.SelfCare.App.Services
{
    public partial class SelfCareService : ISelfCareService
    {
        #region Usage Barring
        /// <summary>
        /// Changes a usage barring limitation for one phone setting. On success the method returns
        /// a fresh Model&lt;string&gt; whose Result is never set; only a failure replaces that
        /// model.
        /// </summary>
        public async Task<Model<string>> ChangeUsageBarring(RequestBase requestBase, IPhoneSettings phoneSetting)
        {
            var response = new Model<string>();

            try
            {
                // The request is built inside the try. The inner cast needs the IPhoneSettings to
                // actually be a PhoneSettingsBaseModel; any other implementation throws
                // InvalidCastException here, so no server call is made and the handled error model
                // is returned.
                var request = new ChangePhoneSettingRequest
                {
                    Request = requestBase,
                    PhoneSetting = (PhoneSettingsBaseRequest)(PhoneSettingsBaseModel)phoneSetting
                };

                // Invoke is used instead of Fetch because the call's return value isn't kept. The
                // trailing nameof string names the operation for Invoke, just as it does for
                // HandleExceptions below.
                await Invoke(() => _client.Limitations().ChangeUsageBarringLimitation(request),
                                _policyRetry3XAndLog, nameof(ChangeUsageBarring));
            }
            catch (Exception ex)
            {
                // Every catch in this file follows this pattern: the prepared response is thrown
                // away and replaced by the model HandleExceptions builds from the exception. The
                // exception itself is not rethrown.
                response = HandleExceptions<string>(ex, nameof(ChangeUsageBarring), doNotLogNotFound: false);
            }

            return response;
        }
        #endregion

        #region Parental Control
        /// <summary>
        /// Reads the slaves list with GetLoginRequestBase rather than GetRequestBase, and takes no
        /// RequestBase from the caller. The result goes through FetchAndCache with
        /// CacheDurationMedium, keyed by this method's name.
        /// </summary>
        public async Task<Model<List<string>>> GetSlavesForMaster()
        {
            var response = new Model<List<string>>();

            try
            {
                response.Result = await FetchAndCache(
                    () => _client.ParentalControl().GetSlavesForMasterAsync(GetLoginRequestBase()),
                    _policyRetry3XAndLog, CacheDurationMedium, nameof(GetSlavesForMaster));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<List<string>>(ex, nameof(GetSlavesForMaster), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<string>> SetSlavesForMaster(List<string> slaves)
        {
            var response = new Model<string>();

            try
            {
                // Only the four account fields are copied from GetRequestBase. The slaves list is
                // passed on exactly as given, so an empty or null list reaches the server
                // unchanged.
                var requestBase = GetRequestBase();
                var request = new Bravinor.A1.SelfCare.Model.ParentalControl.SetSlavesRequest
                {
                    Service = requestBase.Service,
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    ServiceType = requestBase.ServiceType,
                    Slaves = slaves
                };

                await Invoke(() => _client.ParentalControl().SetSlavesForMasterAsync(request),
                                _policyRetry3XAndLog, nameof(SetSlavesForMaster));

                // Gets the same name GetSlavesForMaster hands to FetchAndCache. It runs only after
                // Invoke returned without throwing, so a failed update leaves that cached entry in
                // place.
                InvalidateCache(nameof(GetSlavesForMaster));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, nameof(SetSlavesForMaster), doNotLogNotFound: false);
            }

            return response;
        }

        /// <summary>
        /// Passes the caller's RequestBase straight to the client. Fetch receives no cache duration
        /// here, unlike the FetchAndCache calls in this file.
        /// </summary>
        public async Task<Model<List<TimeBlock>>> GetTimeBlock(RequestBase request)
        {
            var response = new Model<List<TimeBlock>>();

            try
            {
                response.Result = await Fetch(
                    () => _client.ParentalControl().GetTimeBlockAsync(request),
                    _policyRetry3XAndLog, nameof(GetTimeBlock));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<List<TimeBlock>>(ex, nameof(GetTimeBlock), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<string>> AddTimeBlock(RequestBase requestBase, List<string> timeBlockIds)
        {
            var response = new Model<string>();

            try
            {
                // The time block ids are forwarded as given, with no check for empty, duplicate or
                // null entries. Nothing is invalidated afterwards.
                var request = new AddTimeBlockRequest
                {
                    Service = requestBase.Service,
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    ServiceType = requestBase.ServiceType,
                    TimeBlockIds = timeBlockIds
                };

                await Invoke(() => _client.ParentalControl().AddTimeBlockAsync(request),
                                _policyRetry3XAndLog, nameof(AddTimeBlock));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, nameof(AddTimeBlock), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<BlockDataResponse>> GetBlockDataOption(RequestBase requestBase)
        {
            var response = new Model<BlockDataResponse>();

            try
            {
                // The caller's RequestBase is forwarded unchanged; the BlockDataResponse comes
                // back as the model's Result.
                response.Result = await Fetch(
                    () => _client.ParentalControl().GetBlockDataOptionAsync(requestBase),
                    _policyRetry3XAndLog, nameof(GetBlockDataOption));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<BlockDataResponse>(ex, nameof(GetBlockDataOption), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<string>> SetBlockDataOption(RequestBase requestBase, bool isEnabled)
        {
            var response = new Model<string>();

            try
            {
                // isEnabled is copied unchanged into BlockData; the other fields come from the
                // caller's RequestBase, not from GetRequestBase.
                var request = new SetBlockDataRequest
                {
                    Service = requestBase.Service,
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    ServiceType = requestBase.ServiceType,
                    BlockData = isEnabled
                };

                await Invoke(() => _client.ParentalControl().SetBlockDataOptionAsync(request),
                                _policyRetry3XAndLog, nameof(SetBlockDataOption));

                // Runs only after a successful Invoke and is given GetBlockDataOption's name.
                InvalidateCache(nameof(GetBlockDataOption));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, nameof(SetBlockDataOption), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<List<DomainFilter>>> GetDomainFiltering(RequestBase requestBase)
        {
            var response = new Model<List<DomainFilter>>();

            try
            {
                // Same shape as GetBlockDataOption: the caller's RequestBase goes through
                // unchanged and Fetch is given no cache duration.
                response.Result = await Fetch(
                    () => _client.ParentalControl().GetDomainFilteringAsync(requestBase),
                    _policyRetry3XAndLog, nameof(GetDomainFiltering));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<List<DomainFilter>>(ex, nameof(GetDomainFiltering), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<string>> SetDomainFiltering(RequestBase requestBase, List<DomainFilter> filters)
        {
            var response = new Model<string>();

            try
            {
                // The whole filter list is sent in one request, exactly as the caller passed it.
                var request = new SetDomainFilteringRequest
                {
                    Service = requestBase.Service,
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    ServiceType = requestBase.ServiceType,
                    Filters = filters
                };

                await Invoke(() => _client.ParentalControl().SetDomainFilteringAsync(request),
                                _policyRetry3XAndLog, nameof(SetDomainFiltering));

                // Reached only when the server call did not throw; it is given
                // GetDomainFiltering's name.
                InvalidateCache(nameof(GetDomainFiltering));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, nameof(SetDomainFiltering), doNotLogNotFound: false);
            }

            return response;
        }
        #endregion
        #region Periodical Notifications

        public async Task<Model<Bravinor.A1.SelfCare.Model.PeriodicalNotifcations.PeriodicalNotification>> GetPeriodicalNotifications()
        {
            var response = new Model<Bravinor.A1.SelfCare.Model.PeriodicalNotifcations.PeriodicalNotification>();
            
            try
            {
                // GetRequestBase is called inside the lambda, so it is evaluated each time the
                // lambda runs. The result is cached for CacheDurationMedium under this method's
                // name, which is also the name the three writers below invalidate.
                response.Result = await FetchAndCache(
                    () => _client.PeriodicalNotifications().GetPeriodicalNotificationsAsync(GetRequestBase()),
                    _policyRetry3XAndLog, CacheDurationMedium, nameof(GetPeriodicalNotifications));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<Bravinor.A1.SelfCare.Model.PeriodicalNotifcations.PeriodicalNotification>(ex, nameof(GetPeriodicalNotifications),doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<string>> DeletePeriodicalNotificationsAsync()
        {
            var response = new Model<string>();

            try
            {
                // Takes no argument: the delete applies to whatever account GetRequestBase
                // currently returns.
                await Invoke(() => _client.PeriodicalNotifications().DeletePeriodicalNotificationsAsync(GetRequestBase()),
                                _policyRetry3XAndLog, nameof(DeletePeriodicalNotificationsAsync));

                InvalidateCache(nameof(GetPeriodicalNotifications));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, nameof(DeletePeriodicalNotificationsAsync), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<string>> InsertPeriodicalNotificationsAsync(Bravinor.A1.SelfCare.Model.PeriodicalNotifcations.PeriodicalNotification periodicalNotification)
        {
            var response = new Model<string>();

            try
            {
                var requestBase = GetRequestBase();
                // Insert and Update build the identical ChangePeriodicalNotificationRequest. They
                // differ only in which client method receives it.
                var request = new Bravinor.A1.SelfCare.Model.PeriodicalNotifcations.ChangePeriodicalNotificationRequest()
                {
                    Ben = requestBase.Ben,
                    Ban = requestBase.Ban,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType,
                    PeriodicalNotification = periodicalNotification
                };

                await Invoke(() => _client.PeriodicalNotifications().AddPeriodicalNotificationsAsync(request),
                                _policyRetry3XAndLog, nameof(InsertPeriodicalNotificationsAsync));

                // Dropped after the add succeeds, so GetPeriodicalNotifications is not reused from
                // the cache that held the pre-insert state.
                InvalidateCache(nameof(GetPeriodicalNotifications));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, nameof(InsertPeriodicalNotificationsAsync), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<string>> UpdatePeriodicalNotificationsAsync(Bravinor.A1.SelfCare.Model.PeriodicalNotifcations.PeriodicalNotification periodicalNotification)
        {
            var response = new Model<string>();

            try
            {
                var requestBase = GetRequestBase();
                var request = new Bravinor.A1.SelfCare.Model.PeriodicalNotifcations.ChangePeriodicalNotificationRequest()
                {
                    Ben = requestBase.Ben,
                    Ban = requestBase.Ban,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType,
                    PeriodicalNotification = periodicalNotification
                };

                await Invoke(() => _client.PeriodicalNotifications().UpdatePeriodicalNotificationsAsync(request),
                                _policyRetry3XAndLog, nameof(UpdatePeriodicalNotificationsAsync));

                // Same invalidation as Insert and Delete, again only after the server accepted the
                // change.
                InvalidateCache(nameof(GetPeriodicalNotifications));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, nameof(UpdatePeriodicalNotificationsAsync), doNotLogNotFound: false);
            }

            return response;
        }

        #endregion

        #region Advertisment Campaigns

        public async Task<Model<Bravinor.A1.SelfCare.Model.AdvertismentCampaigns.AdvertisementCampaignsResponse>> GetAdvertisingCampaigns()
        {
            var response = new Model<Bravinor.A1.SelfCare.Model.AdvertismentCampaigns.AdvertisementCampaignsResponse>();

            try
            {
                var requestBase = GetRequestBase();
                // The campaigns request carries only the four account fields taken from
                // GetRequestBase.
                var request = new Bravinor.A1.SelfCare.Model.AdvertismentCampaigns.AdvertisementCampaignsRequest()
                {
                    Service = requestBase.Service,
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    ServiceType = requestBase.ServiceType,
                };

                // Fetched without a cache duration, so campaign lists go through Fetch rather than
                // FetchAndCache.
                response.Result = await Fetch(
                    () => _client.AdvertisementCampaigns().ListAdvertisementCampaignsBySubscriberServiceAsync(request),
                    _policyRetry3XAndLog, nameof(GetAdvertisingCampaigns));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<Bravinor.A1.SelfCare.Model.AdvertismentCampaigns.AdvertisementCampaignsResponse>(ex,
                                                                    nameof(GetAdvertisingCampaigns), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<Bravinor.A1.SelfCare.Model.AdvertismentCampaigns.AdvertisementCampaignDetailed>> GetAdvertisingCampaignDetails(long campaignId)
        {
            var response = new Model<Bravinor.A1.SelfCare.Model.AdvertismentCampaigns.AdvertisementCampaignDetailed>();

            try
            {
                // GetRequestBase runs once before the lambda is created. If the policy runs the
                // lambda more than once, every run reuses this same requestBase.
                var requestBase = GetRequestBase();
                
                response.Result = await Fetch(
                    () => _client.AdvertisementCampaigns().GetAdvertisementCampaginAsync(campaignId, requestBase),
                    _policyRetry3XAndLog, nameof(GetAdvertisingCampaignDetails));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<Bravinor.A1.SelfCare.Model.AdvertismentCampaigns.AdvertisementCampaignDetailed>(ex,
                                                                    nameof(GetAdvertisingCampaignDetails), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<string>> SetPushNotificationMappingAsync(string fcmToken, bool pushNotificationsDisabled)
        {
            var response = new Model<string>();

            try
            {
                // Unlike most requests here, this one carries only the token and the disabled
                // flag, with no Service, Ban or Ben.
                var request = new Bravinor.A1.SelfCare.Model.AdvertismentCampaigns.SetPushNotificationMappingRequest()
                {
                    FireBaseId = fcmToken,
                    PushNotificationDisabled = pushNotificationsDisabled
                };

                await Invoke(() => _client.AdvertisementCampaigns().SetPushNotificationMappingAsync(request),
                                _policyRetry3XAndLog, nameof(SetPushNotificationMappingAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, nameof(SetPushNotificationMappingAsync), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<string>> SetPushNotificationToClickedAsync(long campaignId)
        {
            var response = new Model<string>();

            try
            {
                // Here GetRequestBase is inside the lambda, so each run of the lambda builds its
                // request base afresh, unlike GetAdvertisingCampaignDetails.
                await Invoke(() => _client.AdvertisementCampaigns().SetPushNotificationToClickedAsync(campaignId, GetRequestBase()),
                                _policyRetry3XAndLog, nameof(SetPushNotificationToClickedAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, nameof(SetPushNotificationToClickedAsync), doNotLogNotFound: false);
            }

            return response;
        }

        #endregion


        #region Tv

        public async Task<Model<List<Bravinor.A1.SelfCare.Model.Options.TvProgramSetsOptionModel>>> GetTvProgramSetsAsync()
        {
            var response = new Model<List<Bravinor.A1.SelfCare.Model.Options.TvProgramSetsOptionModel>>();

            try
            {
                // Cached with CacheDurationShort under this method's name; UpdateTvProgramSet
                // invalidates that name.
                response.Result = await FetchAndCache(
                    () => _client.Options().GetTvProgramSetsAsync(GetRequestBase()),
                    _policyRetry3XAndLog, CacheDurationShort, nameof(GetTvProgramSetsAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<List<Bravinor.A1.SelfCare.Model.Options.TvProgramSetsOptionModel>>(ex, 
                                                                        nameof(GetTvProgramSetsAsync), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<string>> UpdateTvProgramSet(List<TvChannelSet> tvChannelSets)
        {
            var response = new Model<string>();

            try
            {
                var requestBase = GetRequestBase();
                // ActiveOptionIds holds only the ChannelSetId of each set passed in, in the same
                // order. For example, sets with ids 4, 9 and 12 give [4, 9, 12]. A null
                // tvChannelSets makes Select throw before any call, and the catch turns that into
                // the error model.
                var request = new Bravinor.A1.SelfCare.Model.Options.SaveOptionsRequest
                {
                    Ben = requestBase.Ben,
                    Ban = requestBase.Ban,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType,
                    ActiveOptionIds = tvChannelSets.Select(s => s.ChannelSetId).ToList()
                };

                await Invoke(() => _client.Options().SaveTvProgramSetsAsync(request),
                                _policyRetry3XAndLog, nameof(UpdateTvProgramSet));

                // Runs only when SaveTvProgramSetsAsync did not throw, so the cached sets are kept
                // after a failed save.
                InvalidateCache(nameof(GetTvProgramSetsAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, nameof(UpdateTvProgramSet), doNotLogNotFound: false);
            }

            return response;
        }

        #endregion

        #region HBO

        public async Task<Model<HboModel>> GetHboGoCode()
        {
            var response = new Model<HboModel>();

            try
            {
                // Read through Fetch with no cache duration, so this method never passes a
                // duration for HBO data.
                response.Result = await Fetch(
                    () => _client.Options().GetHboData(GetRequestBase()),
                    _policyRetry3XAndLog, nameof(GetHboGoCode));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<HboModel>(ex, nameof(GetHboGoCode), doNotLogNotFound: false);
            }

            return response;
        }

        #endregion

        #region VocSurvey

        public async Task<Model<VocSurvey>> GetVocSurvey()
        {
            // cacheKey is also the key PauseVocSurvey writes. Both methods must agree on this
            // string for the pause to take effect.
            var response = new Model<VocSurvey>();
            const string cacheKey = nameof(GetVocSurvey);

            // When the survey is switched off in configuration, the method returns null instead of
            // a Model. Callers must check for null before reading Result.
            if(!XApp.ApplicationConfig.VocSurveyEnabled)
            {
                return null;
            }

            try
            {
                // A marker holding true skips the network call entirely.
                if (!_cacheManager.Get<bool>(cacheKey))
                {
                    // Survey calls use _policyExceptionsOnly, not the _policyRetry3XAndLog policy
                    // the web API calls use. The "sl" argument is passed as it stands.
                    response.Result = await Fetch(() => _vocSurveyClient.GetSurvey(GetRequestBase().Service, "sl"),
                        _policyExceptionsOnly, nameof(GetVocSurvey));
                }
                else
                {
                    // While the marker exists, a Refit ApiException with status 451 is built and
                    // thrown. The blocked state then flows through the same catch and
                    // HandleExceptions as a real 451 from the service.
                    throw await Refit.ApiException.Create(new System.Net.Http.HttpRequestMessage(), System.Net.Http.HttpMethod.Get,
                        new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.UnavailableForLegalReasons),
                        new Refit.RefitSettings(), null);
                }
            }
            catch (Exception ex)
            {
                // There could be the cases when API returns HTTP code 451, which shows that it's not allowed to communicate with it at this time,
                // so to mitigate flooding of requests that we know will fail, cache it for some time
                if (ex is Refit.ApiException apiEx
                    && apiEx?.StatusCode == System.Net.HttpStatusCode.UnavailableForLegalReasons
                    && !_cacheManager.Exists(cacheKey))
                {
                    // The Exists check means an existing marker is never renewed, including when
                    // the 451 came from the branch above. The expiration is absolute, so a 451 at
                    // hour 0 blocks fetches until hour 3, however often GetVocSurvey is called in
                    // between.
                    _cacheManager.Add(new CacheItem<object>(cacheKey, true, ExpirationMode.Absolute, TimeSpan.FromHours(3)));
                }

                // The error model is built after the marker step, for real and synthesized 451s
                // alike.
                response = HandleExceptions<VocSurvey>(ex, nameof(GetVocSurvey), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<bool>> PutVocMetadata(Metadata metadata)
        {
            // Result starts as true, so a call that returns without throwing reports true. Only
            // HandleExceptions can replace it.
            var response = new Model<bool> { Result = true };

            try
            {
                // When XApp.VocSurvey is null, a null hash is passed to the metadata call.
                await Invoke(() => _vocSurveyClient.Metadata(XApp.VocSurvey?.Hash, metadata),
                        _policyExceptionsOnly, nameof(PutVocMetadata));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<bool>(ex, nameof(PutVocMetadata), doNotLogNotFound: false);
            }

            return response;
        }

        public async Task<Model<bool>> PostVocSurvey(Answers answers)
        {
            // Preset true for the same reason as PutVocMetadata.
            var response = new Model<bool> { Result = true };

            try
            {
                // The answers are submitted with the hash of XApp.VocSurvey, which is null when no
                // survey is held there.
                await Invoke(() => _vocSurveyClient.SubmitSurvey(XApp.VocSurvey?.Hash, answers), _policyExceptionsOnly, nameof(PostVocSurvey));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<bool>(ex, nameof(PostVocSurvey), doNotLogNotFound: false);
            }

            return response;
        }

        /// <summary>
        /// The customer dismissed the survey box: no survey is requested for the next three hours.
        /// It uses the same cache marker as a 451 from the survey service, so GetVocSurvey answers
        /// from the cache without a call until the marker expires. An existing marker is kept.
        /// </summary>
        public Task<Model<bool>> PauseVocSurvey()
        {
            // This must equal the key GetVocSurvey reads and writes, which is why it is built with
            // the same nameof.
            const string cacheKey = nameof(GetVocSurvey);

            if (!_cacheManager.Exists(cacheKey))
            {
                // Same value, absolute mode and three-hour lifetime as the 451 path, so either way
                // of setting the marker behaves the same for GetVocSurvey.
                _cacheManager.Add(new CacheItem<object>(cacheKey, true, ExpirationMode.Absolute, TimeSpan.FromHours(3)));
            }

            // No awaited work happens, so an already completed task is returned and the Result is
            // always true.
            return Task.FromResult(new Model<bool> { Result = true });
        }
        #endregion


        #region discount

        public async Task<Model<List<Bravinor.A1.SelfCare.Model.Options.OptionModel>>> GetDiscount()
        {
            var response = new Model<List<Bravinor.A1.SelfCare.Model.Options.OptionModel>>();

            try
            {
                // Discount options are cached for CacheDurationBrief under this method's name, the
                // name ActivateDiscount invalidates.
                response.Result = await FetchAndCache(
                    () => _client.Options().GetDiscountOptionsAsync(GetRequestBase()),
                    _policyRetry3XAndLog, CacheDurationBrief, nameof(GetDiscount));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<List<Bravinor.A1.SelfCare.Model.Options.OptionModel>>(ex, 
                                                                            nameof(GetDiscount), doNotLogNotFound: false);
            }

            return response;
        }

        /// <summary>
        /// Activates the discount offer with the promotion code the customer entered. An unknown
        /// code comes back as the server's error code (PromotionCodeNotFound). After a successful
        /// activation the cached discounts are out of date and are dropped.
        /// </summary>
        public async Task<Model<OrderResult>> ActivateDiscount(string promotionCode, string offerId)
        {
            var response = new Model<OrderResult>();

            try
            {
                var requestBase = GetRequestBase();
                // The promotion code and offer id are forwarded as given, together with the four
                // account fields from GetRequestBase.
                var request = new ActivateOptionDiscountRequest
                {
                    OfferId = offerId,
                    PromotionCode = promotionCode,
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType
                };

                // Fetch is used here, although this call changes state, because the OrderResult it
                // returns becomes the model's Result.
                response.Result = await Fetch(() => _client.Options().ActivateDiscountOptionAsync(request),
                    _policyRetry3XAndLog, nameof(ActivateDiscount));

                // Runs only when the activation call returned without throwing. A rejected code
                // leaves the cached discount list in place.
                InvalidateCache(nameof(GetDiscount));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, nameof(ActivateDiscount), doNotLogNotFound: false);
            }

            return response;
        }
        #endregion
    }
}
