/*
 * Sends add-on option activation and deactivation orders for a subscriber, and provides a few
 * account calls: listing subscriptions, looking up a subscriber's service type, verifying line
 * credentials and checking that a username is unused. Each option request goes to the client call
 * that matches the OptionTypeEnum value. That call runs through Fetch with _policyRetry3XAndLog
 * and is named after the public method, so retries and logs are grouped under that name. After a
 * successful call, the code clears the cache entries that hold data about the changed option, so
 * later reads fetch it again. Every public method follows the same pattern: build an empty
 * Domain.Model, fill Result inside a try, and on any exception replace the whole model with
 * HandleExceptions output. Callers therefore receive a model rather than an exception. The TV
 * option types ignore the supplied request base and take the subscriber and service from
 * XApp.UserProfile instead.
 */
namespace NORVARIO.SelfCare.App.Services
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using NORVARIO.SelfCare.App.Domain;
    using Bravinor.A1.SelfCare.Client;
    using Bravinor.A1.SelfCare.Model;
    using Bravinor.A1.SelfCare.Model.Auth;
    using Bravinor.A1.SelfCare.Model.Options;
    using Bravinor.A1.SelfCare.Model.Subscriptions;
    using Bravinor.A1.SelfCare.Model.UserAccount;
    using Polly;
    using Microsoft.Extensions.Caching.Memory;
    using CacheManager.Core;
    using NORVARIO.SelfCare.App.Enums;

    /// <summary>
    /// SelfCare Service
    /// </summary>
    public partial class SelfCareService : ISelfCareService
    {
        /// <summary>
        /// Activates the option asynchronous.
        /// </summary>
        /// <param name="optionType">Type of the option.</param>
        /// <param name="optionId">The option identifier.</param>
        /// <param name="requestBase">The request base.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException">Invalid option - optionType</exception>
        public async Task<Domain.Model<OrderResult>> ActivateOptionAsync(OptionTypeEnum optionType, string optionId, RequestBase requestBase)
        {
            // Starts empty and is only returned as-is when a case sets Result; on failure this
            // instance is discarded and replaced by the one HandleExceptions builds.
            var response = new Domain.Model<OrderResult>();

            // The try also covers building the request, so a null requestBase surfaces as a
            // NullReferenceException that goes to the catch below instead of escaping to the
            // caller.
            try
            {
                // Built once from the caller's request base and shared by every non-TV case. The
                // option identifier goes into OfferId here, while deactivation puts the same
                // identifier into ProductId.
                var activationRequest = new ActivateOptionRequest
                {
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType,
                    OfferId = optionId
                };

                // Each case pairs one client activation call with the cache keys it affects.
                // Adding an enum value means adding a case here and in DeactivateOptionAsync;
                // otherwise the value falls to the default branch and is reported as an error.
                switch (optionType)
                {
                    case OptionTypeEnum.CallOption:
                        // A lambda is passed rather than a started task so the retry policy can
                        // invoke it again; each retry sends the same captured activationRequest
                        // instance.
                        response.Result = await Fetch(
                            () => _client.Options().ActivateCallOptionAsync(activationRequest),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        // Runs only after Fetch returns normally. If the call throws, control
                        // jumps to the catch and the cached option list for this type is left
                        // unchanged.
                        InvalidateCache(OptionTypeEnum.CallOption.ToString());
                        break;

                    // The data case uses the same request fields; only the client method and the
                    // cache key, taken from the enum name via ToString, differ.
                    case OptionTypeEnum.Data:
                        response.Result = await Fetch(
                            () => _client.Options().ActivateDataOptionAsync(activationRequest),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.Data.ToString());
                        break;

                    case OptionTypeEnum.PublicAdministrationOption:
                        response.Result = await Fetch(
                            () => _client.Options().ActivatePublicAdministrationOptionAsync(activationRequest),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.PublicAdministrationOption.ToString());
                        break;

                    case OptionTypeEnum.MessageOption:
                        response.Result = await Fetch(
                            () => _client.Options().ActivateMessagesOptionAsync(activationRequest),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.MessageOption.ToString());
                        break;

                    case OptionTypeEnum.OtherOption:
                        response.Result = await Fetch(
                            () => _client.Options().ActivateOtherOptionAsync(activationRequest),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        // nameof yields the identifier text "OtherOption", the same key string the
                        // other cases obtain through ToString, so both spellings clear entries
                        // stored under the enum member name.
                        InvalidateCache(nameof(OptionTypeEnum.OtherOption));
                        // invalidate customer option
                        InvalidateCache(nameof(GetCustomerProfileAsync));
                        break;

                    case OptionTypeEnum.RoamingOption:
                        response.Result = await Fetch(
                            () => _client.Options().ActivateRoamingOptionAsync(activationRequest),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        // Roaming follows the single-key pattern: one client call, one
                        // invalidation keyed by the option type name.
                        InvalidateCache(OptionTypeEnum.RoamingOption.ToString());
                        break;

                    case OptionTypeEnum.InternetSpeed:
                        response.Result = await Fetch(
                            () => _client.Options().ActivateInternetSpeedsOptionAsync(activationRequest),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.InternetSpeed.ToString());
                        break;

                    case OptionTypeEnum.TvExclusiveOption:
                        // TV options do not use activationRequest. Ban, Ben and the TV service
                        // come from XApp.UserProfile's active subscriber and ServiceType is fixed
                        // to TvService, so whatever the caller passed in requestBase is ignored
                        // apart from the optionId.
                        response.Result = await Fetch(
                            () => _client.Options().ActivateTvExclusiveProgramsOptionAsync(new ActivateOptionRequest
                            {
                                Ban = XApp.UserProfile.ActiveSubscriberBan,
                                Ben = XApp.UserProfile.ActiveSubscriberBen,
                                Service = XApp.UserProfile.ActiveSubscriberTvService,
                                ServiceType = SubscriberServiceType.TvService,
                                OfferId = optionId
                            }),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.TvExclusiveOption.ToString());
                        break;

                    case OptionTypeEnum.TvVodOption:
                        // Same profile-based request as the exclusive-programs case, sent to the
                        // VOD activation endpoint; the request object is created inside the
                        // lambda, so each retry builds a fresh one from the current profile
                        // values.
                        response.Result = await Fetch(
                            () => _client.Options().ActivateTvVodOptionAsync(new ActivateOptionRequest
                            {
                                Ban = XApp.UserProfile.ActiveSubscriberBan,
                                Ben = XApp.UserProfile.ActiveSubscriberBen,
                                Service = XApp.UserProfile.ActiveSubscriberTvService,
                                ServiceType = SubscriberServiceType.TvService,
                                OfferId = optionId
                            }),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.TvVodOption.ToString());
                        break;

                    case OptionTypeEnum.TvOtherOption:
                        response.Result = await Fetch(
                            () => _client.Options().ActivateTvOtherOptionAsync(new ActivateOptionRequest
                            {
                                Ban = XApp.UserProfile.ActiveSubscriberBan,
                                Ben = XApp.UserProfile.ActiveSubscriberBen,
                                Service = XApp.UserProfile.ActiveSubscriberTvService,
                                ServiceType = SubscriberServiceType.TvService,
                                OfferId = optionId
                            }),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.TvOtherOption.ToString());
                        break;

                    case OptionTypeEnum.SimplOptions:
                        // SimplOptions maps to the prepaid option endpoint rather than to an
                        // endpoint named after the enum value, but its cache key is still the enum
                        // name.
                        response.Result = await Fetch(
                            () => _client.Options().ActivatePrepaidOptionAsync(activationRequest),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.SimplOptions.ToString());
                        break;

                    case OptionTypeEnum.PrepaidBundle:
                        response.Result = await Fetch(
                            () => _client.Options().ActivatePrepaidBundleOptionAsync(activationRequest),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        // A prepaid bundle purchase changes the package list and the prepaid
                        // account status, so both method-named cache keys are cleared; no key
                        // named after the option type is cleared in this case.
                        InvalidateCache(nameof(GetPrepaidPackageListAsync));
                        InvalidateCache(nameof(GetPrepaidAccountStatusAsync));
                        break;

                    case OptionTypeEnum.A1Play:
                        response.Result = await Fetch(
                            () => _client.Options().ActivatePlayOptionAsync(activationRequest),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        // Play options clear their own option-type key and, like OtherOption, the
                        // customer profile entry.
                        InvalidateCache(nameof(OptionTypeEnum.A1Play));
                        // invalidate customer option
                        InvalidateCache(nameof(GetCustomerProfileAsync));
                        break;

                    case OptionTypeEnum.A1PlayPrepaid:
                        // The prepaid Play variant calls a separate prepaid endpoint but follows
                        // the same two-key invalidation as A1Play.
                        response.Result = await Fetch(
                            () => _client.Options().ActivatePrepaidA1PlayOptionAsync(activationRequest),
                            _policyRetry3XAndLog,
                            nameof(ActivateOptionAsync));
                        InvalidateCache(nameof(OptionTypeEnum.A1PlayPrepaid));
                        // invalidate customer option
                        InvalidateCache(nameof(GetCustomerProfileAsync));
                        break;

                    default:
                        // Unknown enum values, including any cast integer outside the handled set,
                        // end up here. The exception is caught just below, so the caller gets a
                        // model from HandleExceptions and never this exception directly.
                        throw new ArgumentException("Invalid option", nameof(optionType));
                }
            }
            catch (Exception ex)
            {
                // Every failure is funnelled here with the method name, whether it is a client
                // error, an exhausted retry, a null requestBase or an invalid option type.
                response = HandleExceptions<OrderResult>(ex, nameof(ActivateOptionAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Deactivates the option asynchronous.
        /// </summary>
        /// <param name="optionType">Type of the option.</param>
        /// <param name="optionId">The option identifier.</param>
        public async Task<Domain.Model<OrderResult>> DeactivateOptionAsync(OptionTypeEnum optionType, string optionId)
        {
            // Convenience overload that takes the request base from GetRequestBase() and then runs
            // the full deactivation path below.
            return await DeactivateOptionAsync(optionType, optionId, GetRequestBase());
        }

        /// <summary>
        /// Deactivates the option asynchronous.
        /// </summary>
        /// <param name="optionType">Type of the option.</param>
        /// <param name="optionId">The option identifier.</param>
        /// <param name="requestBase">The request base.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException">Invalid option - optionType</exception>
        public async Task<Domain.Model<OrderResult>> DeactivateOptionAsync(OptionTypeEnum optionType, string optionId, RequestBase requestBase)
        {
            // Same empty-model start as activation; replaced in full by HandleExceptions on any
            // failure.
            var response = new Domain.Model<OrderResult>();

            try
            {
                // Identical to the activation request except that the option identifier is sent as
                // ProductId instead of OfferId.
                var deactivationRequest = new DeactivateOptionRequest
                {
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType,
                    ProductId = optionId
                };

                // Mirrors the activation switch case by case with Deactivate* client calls and
                // clears the same cache keys, so the two switches must be edited together to stay
                // consistent.
                switch (optionType)
                {
                    case OptionTypeEnum.CallOption:
                        // Retried through the same policy as activation; the captured
                        // deactivationRequest is reused on each attempt.
                        response.Result = await Fetch(
                            () => _client.Options().DeactivateCallOptionAsync(deactivationRequest),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        // Skipped when Fetch throws, so a failed deactivation leaves the cached
                        // call options in place.
                        InvalidateCache(OptionTypeEnum.CallOption.ToString());
                        break;

                    case OptionTypeEnum.Data:
                        response.Result = await Fetch(
                            () => _client.Options().DeactivateDataOptionAsync(deactivationRequest),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.Data.ToString());
                        break;

                    case OptionTypeEnum.PublicAdministrationOption:
                        response.Result = await Fetch(
                            () => _client.Options().DeactivatePublicAdministrationOptionAsync(deactivationRequest),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.PublicAdministrationOption.ToString());
                        break;

                    case OptionTypeEnum.MessageOption:
                        response.Result = await Fetch(
                            () => _client.Options().DeactivateMessagesOptionAsync(deactivationRequest),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.MessageOption.ToString());
                        break;

                    case OptionTypeEnum.OtherOption:
                        response.Result = await Fetch(
                            () => _client.Options().DeactivateOtherOptionAsync(deactivationRequest),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        // Same two-key invalidation as activating OtherOption: the option list and
                        // the customer profile entry.
                        InvalidateCache(nameof(OptionTypeEnum.OtherOption));
                        // invalidate customer option
                        InvalidateCache(nameof(GetCustomerProfileAsync));
                        break;

                    case OptionTypeEnum.RoamingOption:
                        response.Result = await Fetch(
                            () => _client.Options().DeactivateRoamingOptionAsync(deactivationRequest),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.RoamingOption.ToString());
                        break;

                    case OptionTypeEnum.InternetSpeed:
                        response.Result = await Fetch(
                            () => _client.Options().DeactivateInternetSpeedsOptionAsync(deactivationRequest),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.InternetSpeed.ToString());
                        break;

                    case OptionTypeEnum.TvExclusiveOption:
                        // TV deactivation, like activation, builds its request from the active
                        // subscriber in XApp.UserProfile with ServiceType TvService and ignores
                        // requestBase except for the identifier.
                        response.Result = await Fetch(
                            () => _client.Options().DeactivateTvExclusiveProgramsOptionAsync(new DeactivateOptionRequest
                            {
                                Ban = XApp.UserProfile.ActiveSubscriberBan,
                                Ben = XApp.UserProfile.ActiveSubscriberBen,
                                Service = XApp.UserProfile.ActiveSubscriberTvService,
                                ServiceType = SubscriberServiceType.TvService,
                                ProductId = optionId
                            }),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.TvExclusiveOption.ToString());
                        break;

                    case OptionTypeEnum.TvVodOption:
                        response.Result = await Fetch(
                            () => _client.Options().DeactivateTvVodOptionAsync(new DeactivateOptionRequest
                            {
                                Ban = XApp.UserProfile.ActiveSubscriberBan,
                                Ben = XApp.UserProfile.ActiveSubscriberBen,
                                Service = XApp.UserProfile.ActiveSubscriberTvService,
                                ServiceType = SubscriberServiceType.TvService,
                                ProductId = optionId
                            }),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.TvVodOption.ToString());
                        break;

                    case OptionTypeEnum.TvOtherOption:
                        response.Result = await Fetch(
                            () => _client.Options().DeactivateTvOtherOptionAsync(new DeactivateOptionRequest
                            {
                                Ban = XApp.UserProfile.ActiveSubscriberBan,
                                Ben = XApp.UserProfile.ActiveSubscriberBen,
                                Service = XApp.UserProfile.ActiveSubscriberTvService,
                                ServiceType = SubscriberServiceType.TvService,
                                ProductId = optionId
                            }),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.TvOtherOption.ToString());
                        break;

                    case OptionTypeEnum.SimplOptions:
                        // Goes to the prepaid deactivation endpoint; the cache key remains the
                        // SimplOptions enum name.
                        response.Result = await Fetch(
                            () => _client.Options().DeactivatePrepaidOptionAsync(deactivationRequest),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        InvalidateCache(OptionTypeEnum.SimplOptions.ToString());
                        break;

                    case OptionTypeEnum.PrepaidBundle:
                        response.Result = await Fetch(
                            () => _client.Options().DeactivatePrepaidBundleOptionAsync(deactivationRequest),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        // Removing a bundle affects the same two prepaid entries that adding one
                        // does, so both are cleared.
                        InvalidateCache(nameof(GetPrepaidPackageListAsync));
                        InvalidateCache(nameof(GetPrepaidAccountStatusAsync));
                        break;

                    case OptionTypeEnum.A1Play:
                        response.Result = await Fetch(
                            () => _client.Options().DeactivatePlayOptionAsync(deactivationRequest),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        // Clears the A1Play option key and the customer profile entry, matching
                        // activation.
                        InvalidateCache(nameof(OptionTypeEnum.A1Play));
                        // invalidate customer option
                        InvalidateCache(nameof(GetCustomerProfileAsync));
                        break;

                    case OptionTypeEnum.A1PlayPrepaid:
                        response.Result = await Fetch(
                            () => _client.Options().DeactivatePrepaidA1PlayOptionAsync(deactivationRequest),
                            _policyRetry3XAndLog,
                            nameof(DeactivateOptionAsync));
                        // Prepaid Play deactivation clears its own key plus the customer profile
                        // entry.
                        InvalidateCache(nameof(OptionTypeEnum.A1PlayPrepaid));
                        // invalidate customer option
                        InvalidateCache(nameof(GetCustomerProfileAsync));
                        break;

                    default:
                        // Caught locally like every other failure in this method, so an
                        // unsupported type comes back as an error model.
                        throw new ArgumentException("Invalid option", nameof(optionType));
                }
            }
            catch (Exception ex)
            {
                // Logged and wrapped under the DeactivateOptionAsync name, even when the default
                // branch threw.
                response = HandleExceptions<OrderResult>(ex, nameof(DeactivateOptionAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Gets the subscriptions asynchronous.
        /// </summary>
        public async Task<Domain.Model<List<Ban>>> GetSubscriptionsAsync()
        {
            // Subscriptions are the only data in this file read through the cache rather than
            // fetched on every call.
            var response = new Domain.Model<List<Ban>>();

            try
            {
                // FetchAndCache receives CacheDurationLong and the method name as well as the call
                // and policy, unlike Fetch. No method in this file clears the
                // GetSubscriptionsAsync key, so option changes made here do not reset it.
                response.Result = await FetchAndCache(
                    () => _client.GetSubscriptionsAsync(),
                    _policyRetry3XAndLog,
                    CacheDurationLong,
                    nameof(GetSubscriptionsAsync));
            }
            catch (Exception ex)
            {
                // Any failure, including the retries running out, yields a model from
                // HandleExceptions instead of a partial list.
                response = HandleExceptions<List<Ban>>(ex, nameof(GetSubscriptionsAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Gets the subscriber service type asynchronous.
        /// </summary>
        /// <param name="service">The service.</param>
        /// <returns></returns>
        public async Task<Domain.Model<GetSubscriberServiceTypeResponse>> GetSubscriberServiceTypeAsync(string service)
        {
            // Returned with Result set from the client response when the lookup succeeds.
            var response = new Domain.Model<GetSubscriberServiceTypeResponse>();

            try
            {
                // Not cached, so every call reaches the client through the retry policy. The
                // service string is passed through unchecked, with null or empty values sent as
                // they are.
                response.Result = await Fetch(
                    () => _client.UserAccount().GetSubscriberServiceTypeAsync(new GetSubscriberServiceTypeRequest
                    {
                        Service = service
                    }),
                    _policyRetry3XAndLog,
                    nameof(GetSubscriberServiceTypeAsync));
            }
            catch (Exception ex)
            {
                // Client errors are converted to a model here and not rethrown.
                response = HandleExceptions<GetSubscriberServiceTypeResponse>(ex, nameof(GetSubscriberServiceTypeAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Verifies the line username password asynchronous.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        public async Task<Domain.Model<TokenResponse>> VerifyLineUsernamePasswordAsync(string username, string password)
        {
            // On success Result holds the token response and the same token is also stored on
            // _client.
            var response = new Domain.Model<TokenResponse>();

            try
            {
                // The credentials are sent in a single request object that the retry policy reuses
                // on every attempt.
                response.Result = await Fetch(
                    () => _client.UserAccount().VerifyLineUsernamePasswordAsync(new VerifyLineusernamePasswordRequest
                    {
                        LineUsername = username,
                        Password = password
                    }),
                    _policyRetry3XAndLog,
                    nameof(VerifyLineUsernamePasswordAsync));

                // A response with no token is treated as a failure: the ArgumentNullException
                // thrown here is caught below. If Result itself is null, the property access
                // throws a NullReferenceException that is caught the same way.
                if (response.Result.Token == null)
                {
                    throw new ArgumentNullException(nameof(response.Result.Token), "Expected token is null");
                }

                // Runs only after the null check passes, so _client.Token is never overwritten
                // with null here. The token then belongs to the shared client that the other
                // methods in this class use for their calls.
                _client.Token = response.Result.Token;
            }
            catch (Exception ex)
            {
                // On any failure the earlier token on _client is left unchanged and the caller
                // receives the HandleExceptions model.
                response = HandleExceptions<TokenResponse>(ex, nameof(VerifyLineUsernamePasswordAsync), false);
            }

            return response;
        }

        /// <summary>
        /// Verifies the username unique asynchronous.
        /// </summary>
        /// <param name="username">The username.</param>
        public async Task<Domain.Model<bool>> VerifyUsernameUniqueAsync(string username)
        {
            // Result starts as true because Invoke returns no value; reaching the end of the try
            // without an exception is what counts as "unique".
            var response = new Domain.Model<bool>
            {
                Result = true
            };

            try
            {
                // Invoke is used instead of Fetch because only success or failure matters. Any
                // exception, whether the name is taken or the call fails, goes to the catch.
                await Invoke(
                    () => _client.UserAccount().VerifyUsernameUniqueAsync(new VerifyUsernameRequest
                    {
                        Username = username
                    }),
                    _policyRetry3XAndLog,
                    nameof(VerifyUsernameUniqueAsync));
            }
            catch (Exception ex)
            {
                // Replaces the true default with whatever HandleExceptions builds, so callers must
                // look at this model, not just a default bool, to tell a taken name from an error.
                response = HandleExceptions<bool>(ex, nameof(VerifyUsernameUniqueAsync), false);
            }

            return response;
        }
    }
}
