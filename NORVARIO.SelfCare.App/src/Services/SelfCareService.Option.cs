/*
 * Fetches mobile and TV option lists and manages a TV account's username, password and devices
 * through the options client. Every method builds a Model wrapper and runs one client call through
 * _policyRetry3XAndLog using FetchAndCache, Fetch or Invoke. On any exception it replaces the
 * wrapper with whatever HandleExceptions returns. Read calls go through FetchAndCache with
 * CacheDurationBrief and a per-call key string, while account and device changes use Fetch or
 * Invoke, which take no cache key. Requests are built from the active subscriber in
 * XApp.UserProfile, so that profile must be populated before these methods run. Deleting a device
 * invalidates the cached TV details under the same key that GetMobiaTvDetailsAsync uses to store
 * them.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Options;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.Services
{
    public partial class SelfCareService
    {
        /// <summary>
        /// Maps optionType to exactly one options-client call. Each case passes its own distinct
        /// literal cache key, so results for different option types are cached separately. An enum
        /// value with no case makes no client call and returns a wrapper with HasError set and
        /// Result left at its default.
        /// </summary>
        public async Task<Model<List<OptionModel>>> GetOptionDetailsAsync(OptionTypeEnum optionType)
        {
            var response = new Model<List<OptionModel>>();
           
            // The try wraps the whole switch, so a failure in any single client call is turned
            // into an error wrapper instead of propagating to the caller.
            try 
            {
                // Most cases build their request with GetRequestBase(). The three Tv cases instead
                // build a RequestBase from the active subscriber's ban, ben and TV service, with
                // ServiceType set to Tv.
                switch (optionType)
                {
                    case OptionTypeEnum.PublicAdministrationOption:
                        // The client call is wrapped in a lambda, so no request is sent on this
                        // line; FetchAndCache receives the delegate together with the retry
                        // policy, duration and key, and decides when to run it.
                        response.Result = await FetchAndCache(() => _client.Options().GetPublicAdministrationOptionsAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, "PublicAdministrationOption");
                        break;
                    case OptionTypeEnum.MessageOption:
                        response.Result = await FetchAndCache(() => _client.Options().GetMessagesOptionsAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, "MessageOption");
                        break;
                    case OptionTypeEnum.CallOption:
                        response.Result = await FetchAndCache(() => _client.Options().GetCallOptionsAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, "CallOption");
                        break;
                    case OptionTypeEnum.Data:
                        response.Result = await FetchAndCache(() => _client.Options().GetDataOptionsAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, "Data");
                        break;
                    case OptionTypeEnum.RoamingOption:
                        response.Result = await FetchAndCache(() => _client.Options().GetRoamingOptionsAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, "RoamingOption");
                        break;
                    case OptionTypeEnum.OtherOption:
                        response.Result = await FetchAndCache(() => _client.Options().GetOtherOptionsAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, "OtherOption");
                        break;
                    case OptionTypeEnum.InternetSpeed:
                        response.Result = await FetchAndCache(() => _client.Options().GetInternetSpeedsOptionsAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, "InternetSpeed");
                        break;
                    case OptionTypeEnum.TvExclusiveOption:
                        // TV option lists are addressed to ActiveSubscriberTvService rather than
                        // the request that GetRequestBase() returns, so they follow the
                        // subscriber's TV service.
                        response.Result = await FetchAndCache(() => _client.Options().GetTvExclusiveProgramsOptionsAsync(new RequestBase()
                        {
                            Ban = XApp.UserProfile.ActiveSubscriberBan,
                            Ben = XApp.UserProfile.ActiveSubscriberBen,
                            Service = XApp.UserProfile.ActiveSubscriberTvService,
                            ServiceType = SubscriberServiceType.Tv
                        }), _policyRetry3XAndLog, CacheDurationBrief, "TvExclusiveOption");
                        break;
                    case OptionTypeEnum.TvVodOption:
                        response.Result = await FetchAndCache(() => _client.Options().GetTvVodOptionsAsync(new RequestBase()
                        {
                            Ban = XApp.UserProfile.ActiveSubscriberBan,
                            Ben = XApp.UserProfile.ActiveSubscriberBen,
                            Service = XApp.UserProfile.ActiveSubscriberTvService,
                            ServiceType = SubscriberServiceType.Tv
                        }), _policyRetry3XAndLog, CacheDurationBrief, "TvVodOption");
                        break;
                    case OptionTypeEnum.TvOtherOption:
                        response.Result = await FetchAndCache(() => _client.Options().GetTvOtherOptionsAsync(new RequestBase()
                        {
                            Ban = XApp.UserProfile.ActiveSubscriberBan,
                            Ben = XApp.UserProfile.ActiveSubscriberBen,
                            Service = XApp.UserProfile.ActiveSubscriberTvService,
                            ServiceType = SubscriberServiceType.Tv
                        }), _policyRetry3XAndLog, CacheDurationBrief, "TvOtherOption");
                        break;
                    case OptionTypeEnum.A1Play:
                        response.Result = await FetchAndCache(() => _client.Options().GetPlayOptionsAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, "A1Play");
                        break;
                    case OptionTypeEnum.A1PlayPrepaid:
                        response.Result = await FetchAndCache(() => _client.Options().GetPrepaidA1PlayOptionsAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, "A1PlayPrepaid");
                        break;
                    case OptionTypeEnum.SimplOptions:
                        response.Result = await FetchAndCache(() => _client.Options().GetPrepaidOptionsAsync(GetRequestBase()), _policyRetry3XAndLog, CacheDurationBrief, "SimplOptions");
                        break;
                    // This is an error path that raises no exception: HandleExceptions is not
                    // called, and only HasError marks the failure.
                    default:
                        response.HasError = true;
                        break;
                }
            }
            catch (Exception e)
            {
                // The whole wrapper is replaced, so a Result assigned earlier is not carried over;
                // the method name is passed to HandleExceptions as context.
                response = HandleExceptions<List<OptionModel>>(e, nameof(GetOptionDetailsAsync));
            }

            return response;
        }

        /// <summary>
        /// The cache key here is the literal "GetMobiaTvDetailsAsync", which equals
        /// nameof(GetMobiaTvDetailsAsync). DeleteMobiaTvDeviceAsync relies on that match when it
        /// invalidates this entry, so renaming either side breaks the invalidation.
        /// </summary>
        public async Task<Model<OptionAmisMobiaTvModel>> GetMobiaTvDetailsAsync()
        {
            var response = new Model<OptionAmisMobiaTvModel>();

            try
            {
                response.Result = await FetchAndCache(() => _client.Options().GetTvMobiaOptionAsync(new RequestBase()
                {
                    Ban = XApp.UserProfile.ActiveSubscriberBan,
                    Ben = XApp.UserProfile.ActiveSubscriberBen,
                    Service = XApp.UserProfile.ActiveSubscriberTvService,
                    ServiceType = SubscriberServiceType.Tv
                }), _policyRetry3XAndLog, CacheDurationBrief, "GetMobiaTvDetailsAsync");
            }
            catch (Exception e)
            {
                response = HandleExceptions<OptionAmisMobiaTvModel>(e, nameof(GetMobiaTvDetailsAsync));
            }

            return response;
        }

        /// <summary>
        /// Result is never assigned, so on success it stays null and only the absence of an error
        /// signals a valid username. Invoke returns no value that is used here.
        /// </summary>
        public async Task<Model<string>> ValidateMobiaTvUsernameAsync(string username)
        {
            var response = new Model<string>();

            try
            {
                // The username is the only field sent, so this request carries no subscriber ban,
                // ben or service.
                await Invoke(() => _client.Options().ValidateTvMobiaUsernameOptionAsync(new ValidateMobiaTvUsernameRequest
                {
                    Username = username
                }), _policyRetry3XAndLog, nameof(ValidateMobiaTvUsernameAsync));
            }
            catch (Exception e)
            {
                response = HandleExceptions<string>(e, nameof(ValidateMobiaTvUsernameAsync));
            }

            return response;
        }

        /// <summary>
        /// Sends the credentials and the active TV subscriber to the activation call without
        /// caching. The parameter order is password, passwordConfirm, username, which differs from
        /// UpdateMobiaTvAsync, so callers must pass arguments by position with care.
        /// </summary>
        public async Task<Model<OrderResult>> ActivateMobiaTvAsync(string password, string passwordConfirm, string username)
        {
            var response = new Model<OrderResult>();

            try
            {
                response.Result = await Fetch(() => _client.Options().ActivateTvMobiaOptionAsync(new MobiaTvUserData
                {
                    Password = password,
                    PasswordConfirm = passwordConfirm,
                    Username = username,
                    Ban = XApp.UserProfile.ActiveSubscriberBan,
                    Ben = XApp.UserProfile.ActiveSubscriberBen,
                    Service = XApp.UserProfile.ActiveSubscriberTvService,
                    ServiceType = SubscriberServiceType.Tv
                }), _policyRetry3XAndLog, nameof(ActivateMobiaTvAsync));
            }
            catch (Exception e)
            {
                response = HandleExceptions<OrderResult>(e, nameof(ActivateMobiaTvAsync));
            }

            return response;
        }

        /// <summary>
        /// Builds the same MobiaTvUserData shape as activation but sends it to
        /// ChangeTvMobiaOptionAsync. Here username comes first among the parameters.
        /// </summary>
        public async Task<Model<OrderResult>> UpdateMobiaTvAsync(string username, string password, string passwordConfirm)
        {
            var response = new Model<OrderResult>();

            try
            {
                response.Result = await Fetch(() => _client.Options().ChangeTvMobiaOptionAsync(new MobiaTvUserData
                {
                    Username = username,
                    Password = password,
                    PasswordConfirm = passwordConfirm,
                    Ban = XApp.UserProfile.ActiveSubscriberBan,
                    Ben = XApp.UserProfile.ActiveSubscriberBen,
                    Service = XApp.UserProfile.ActiveSubscriberTvService,
                    ServiceType = SubscriberServiceType.Tv
                }), _policyRetry3XAndLog, nameof(UpdateMobiaTvAsync));
            }
            catch (Exception e)
            {
                response = HandleExceptions<OrderResult>(e, nameof(UpdateMobiaTvAsync));
            }

            return response;
        }

        /// <summary>
        /// Combines the device identity with the active TV subscriber and returns the order result
        /// from the change call without caching.
        /// </summary>
        public async Task<Model<OrderResult>> UpdateMobiaTvDeviceAsync(string username, string deviceId, string deviceName)
        {
            var response = new Model<OrderResult>();

            try
            {
                response.Result = await Fetch(() => _client.Options().ChangeTvMobiaDevicesOptionAsync(new MobiaTvDeviceData
                {
                    Username = username,
                    DeviceId = deviceId,
                    DeviceName = deviceName,
                    Ban = XApp.UserProfile.ActiveSubscriberBan,
                    Ben = XApp.UserProfile.ActiveSubscriberBen,
                    Service = XApp.UserProfile.ActiveSubscriberTvService,
                    ServiceType = SubscriberServiceType.Tv
                }), _policyRetry3XAndLog, nameof(UpdateMobiaTvDeviceAsync));
            }
            catch (Exception e)
            {
                response = HandleExceptions<OrderResult>(e, nameof(UpdateMobiaTvDeviceAsync));
            }

            return response;
        }

        /// <summary>
        /// Result starts as true and stays true only if the delete call and the cache invalidation
        /// both complete. Any exception replaces the wrapper with the one from HandleExceptions.
        /// </summary>
        public async Task<Model<bool>> DeleteMobiaTvDeviceAsync(string username, string deviceId, string deviceName)
        {
            var response = new Model<bool>
            {
                Result = true
            };

            try
            {
                await Invoke(() => _client.Options().DeleteTvMobiaDevicesOptionAsync(new MobiaTvDeviceData
                {
                    Username = username,
                    DeviceId = deviceId,
                    DeviceName = deviceName,
                    Ban = XApp.UserProfile.ActiveSubscriberBan,
                    Ben = XApp.UserProfile.ActiveSubscriberBen,
                    Service = XApp.UserProfile.ActiveSubscriberTvService,
                    ServiceType = SubscriberServiceType.Tv
                }), _policyRetry3XAndLog, nameof(DeleteMobiaTvDeviceAsync));

                // Runs only after Invoke finishes without throwing, so a failed delete leaves the
                // cached TV details in place. The key matches the string under which
                // GetMobiaTvDetailsAsync stores them, so the next read fetches fresh device data.
                InvalidateCache(nameof(GetMobiaTvDetailsAsync));
            }
            catch (Exception e)
            {
                response = HandleExceptions<bool>(e, nameof(DeleteMobiaTvDeviceAsync));
            }

            return response;
        }

        #region Options

        /// <summary>
        /// Supplies the default request from GetRequestBase() and delegates to the
        /// ActivateOptionAsync overload that takes an explicit RequestBase.
        /// </summary>
        public async Task<Model<OrderResult>> ActivateOptionAsync(OptionTypeEnum optionType, string optionId)
        {
            return await ActivateOptionAsync(optionType, optionId, GetRequestBase());
        }
        #endregion
    }
}
