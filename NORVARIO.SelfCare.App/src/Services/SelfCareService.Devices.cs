/*
 * Wraps the backend client's device, package, prepaid, roaming, feedback and account calls in one
 * uniform pattern. Each method builds a request, mostly from the subscriber fields returned by
 * GetRequestBase, runs the client call with the shared _policyRetry3XAndLog policy and returns the
 * outcome inside a Model. Some read-only lookups go through FetchAndCache with a cache duration
 * chosen per call. Other lookups and every write go through Fetch or Invoke, which take no
 * duration. Exceptions raised inside each try block are turned into the returned Model by
 * HandleExceptions instead of propagating, so callers inspect the Model rather than catch. Writes
 * that make cached data stale clear it afterwards: a device change invalidates the GetDeviceAsync
 * entry by name, and a package change purges the app's cache.
 */
using Bravinor.A1.SelfCare.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Polly;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Model.Limitations;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Enums;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Packages;
using Bravinor.A1.SelfCare.Model.Phone;
using Xamarin.Essentials;
using Xamarin.Forms;
using NORVARIO.SelfCare.App.Localization;
using Bravinor.A1.SelfCare.Model.Roaming;
using Bravinor.A1.SelfCare.Model.UserAccount;
using Bravinor.A1.SelfCare.Model.Usage;
using Binding = Bravinor.A1.SelfCare.Model.Binding;

namespace NORVARIO.SelfCare.App.Services
{
    public partial class SelfCareService : ISelfCareService
    {
        /// <summary>
        /// Builds a mobile payment limitations request from the subscriber's Ban, Ben, Service and
        /// ServiceType plus the fixed MobilePaymentsId, and keeps the result for
        /// CacheDurationMedium.
        /// </summary>
        public async Task<Model<MobilePaymentLimitation>> GetLimitationsMobilePaymentAsync()
        {
            // The response starts empty. On success only Result is filled; on failure the catch
            // replaces the whole object with the Model from HandleExceptions, so a failed call
            // returns that model and not this one.
            var response = new Model<MobilePaymentLimitation>();
            try
            {
                var requestBase = GetRequestBase();

                var request = new LimitationsMobilePaymentRequest
                {
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType,
                    Id = MobilePaymentsId,
                };

                // The method name passed last is the same name the catch block hands to
                // HandleExceptions, so cached entries and errors are both tagged with this method.
                response.Result = await FetchAndCache(() => _client.GetLimitationsMobilePaymentAsync(request), _policyRetry3XAndLog, CacheDurationMedium, nameof(GetLimitationsMobilePaymentAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<MobilePaymentLimitation>(exception, nameof(GetLimitationsMobilePaymentAsync));
            }

            return response;
        }

        /// <summary>
        /// Sends the plain request base unchanged to ask for the subscriber's current device.
        /// </summary>
        public async Task<Model<DeviceDataModel>> GetDeviceAsync()
        {
            var response = new Model<DeviceDataModel>();
            try
            {
                var request = GetRequestBase();
                // PutDeviceAsync passes this same nameof(GetDeviceAsync) to InvalidateCache after
                // a device change, so renaming this method or changing this argument breaks that
                // link.
                response.Result = await FetchAndCache(() => _client.Device().GetDeviceAsync(request), _policyRetry3XAndLog, CacheDurationNormal, nameof(GetDeviceAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<DeviceDataModel>(exception, nameof(GetDeviceAsync));
            }

            return response;
        }

        public async Task<Model<PhoneInstallmentsDataModel>> GetInstallmentsAsync()
        {
            var response = new Model<PhoneInstallmentsDataModel>();
            try
            {
                var requestBase = GetRequestBase();

                // Only ServiceType and Service are copied here; Ban and Ben from the request base
                // are not sent with the installments request.
                var request = new PhoneInstallmentsRequest
                {
                    ServiceType = requestBase.ServiceType, Service = requestBase.Service
                };
                response.Result = await FetchAndCache(() => _client.GetPhoneInstallmentsAsync(request), _policyRetry3XAndLog, CacheDurationNormal, nameof(GetInstallmentsAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<PhoneInstallmentsDataModel>(exception, nameof(GetInstallmentsAsync));
            }

            return response;
        }

        public async Task<Model<PrepaidQuickUsage>> GetPrepaidAccountStatusAsync(string msisdn)
        {
            var response = new Model<PrepaidQuickUsage>();
            try
            {
                // The msisdn is used exactly as the caller gives it, and GetRequestBase is not
                // consulted, so the caller decides which prepaid number is queried.
                var request = new PrepaidRequestBase() { Msisdn = msisdn };
                // Prepaid balance is cached only briefly, because the balance changes with every
                // use. The cache key is the method name alone, so the msisdn passed in is not part
                // of the key.
                response.Result = await FetchAndCache(() => _client.Usage().GetPrepaidAccountStatusAsync(request), _policyRetry3XAndLog, CacheDurationShort, nameof(GetPrepaidAccountStatusAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<PrepaidQuickUsage>(exception, nameof(GetPrepaidAccountStatusAsync));
            }

            return response;
        }

        /// <summary>
        /// Sends free-text feedback together with the subscriber fields. When email is omitted,
        /// ResponseToEmail is sent as null.
        /// </summary>
        public async Task<Model<bool>> PostFeedbackAsync(string feedback, FeedbackQuestionType questionType, string email = null)
        {
            var response = new Model<bool>();
            try
            {
                var requestBase = GetRequestBase();
                FeedbacksRequest feedbackRequest = new FeedbacksRequest()
                {
                    Service = requestBase.Service,
                    Ben = requestBase.Ben,
                    Ban = requestBase.Ban,
                    ServiceType =  requestBase.ServiceType,
                    Body = feedback,
                    ResponseToEmail = email,
                    QuestionType = questionType
                };

                // Result is the boolean the client returns. Nothing is cached, because this call
                // submits data rather than reading it.
                response.Result = await Fetch(() => _client.MobileApp().UserFeedbackAsync(feedbackRequest), _policyRetry3XAndLog, nameof(PostFeedbackAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<bool>(exception, nameof(PostFeedbackAsync));
            }

            return response;
        }

        /// <summary>
        /// Asks for the fee of moving the current postpaid subscriber to packageId.
        /// </summary>
        public async Task<Model<PackageMigrationFee>> GetPostpaidPlanMigrationFeeAsync(string packageId)
        {
            var response = new Model<PackageMigrationFee>();
            try
            {
                var requestBase = GetRequestBase();

                var request = new PackageMigrationFeeRequest
                {
                    Id = packageId,
                    Ban = requestBase.Ban,
                    ServiceType = requestBase.ServiceType,
                    Ben = requestBase.Ben,
                    Service = requestBase.Service
                };

                // Not cached, because the fee depends on packageId and each call may name a
                // different package.
                response.Result = await Fetch(() => _client.Packages().GetPostpaidPlanMigrationFeeAsync(request), _policyRetry3XAndLog, nameof(GetPostpaidPlanMigrationFeeAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<PackageMigrationFee>(exception, nameof(GetPostpaidPlanMigrationFeeAsync));
            }

            return response;
        }

        /// <summary>
        /// The preview of a change to the given postpaid plan (fees, documents, whether the change
        /// is possible). Like the migration fee it depends on packageId, so it is not cached.
        /// </summary>
        public async Task<Model<PortalChangeRequestModel>> GetPackageChangePreviewData(string packageId)
        {
            var response = new Model<PortalChangeRequestModel>();
            try
            {
                var requestBase = GetRequestBase();

                var request = new PortalChangeRequest
                {
                    Id = packageId,
                    Ban = requestBase.Ban,
                    ServiceType = requestBase.ServiceType,
                    Ben = requestBase.Ben,
                    Service = requestBase.Service
                };

                // Uses the same request fields as the migration fee call, with packageId in Id.
                response.Result = await Fetch(() => _client.Packages().GetPortalChangeRequestAsync(request), _policyRetry3XAndLog, nameof(GetPackageChangePreviewData));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<PortalChangeRequestModel>(exception, nameof(GetPackageChangePreviewData));
            }

            return response;
        }

        public async Task<Model<AppVersion>> GetAppVersionsAsync()
        {
            var response = new Model<AppVersion>();
            try
            {
                // Device.RuntimePlatform is the Xamarin.Forms name of the running platform, so the
                // backend is asked for version data for the platform the app runs on. The result
                // is fetched fresh on every call.
                response.Result = await Fetch(() => _client.MobileApp().GetAppVersionsAsync(new AppVersionsRequest()
                {
                    Os = Device.RuntimePlatform
                }), _policyRetry3XAndLog, nameof(GetAppVersionsAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<AppVersion>(exception, nameof(GetAppVersionsAsync));
            }

            return response;
        }

        public async Task<Model<List<Notifications>>> GetAppNotificationsAsync()
        {
            var response = new Model<List<Notifications>>();
            try
            {
                // The notifications call takes no request object and is not cached, so each call
                // returns the server's current list.
                response.Result = await Fetch(() => _client.MobileApp().GetAppNotificationsAsync(), _policyRetry3XAndLog, nameof(GetAppNotificationsAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<List<Notifications>>(exception, nameof(GetAppNotificationsAsync));
            }

            return response;
        }

        /// <summary>
        /// Switches the subscriber to packageId. The request shape depends on whether the plan is
        /// postpaid or prepaid.
        /// </summary>
        public async Task<Model<OrderResult>> ChangePackage(string packageId, PackagePlan packagePlan)
        {
            var response = new Model<OrderResult>();

            // The connectivity check runs before the try block and returns an error model from
            // CreateErrorModel at once, so no change request is attempted without internet access.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                return CreateErrorModel<OrderResult>(ServiceErrorDescription.InternetConnectionUnavailable, nameof(ServiceErrorDescription.InternetConnectionUnavailable), true);
            }

            try
            {
                // Postpaid and PostpaidLineUsername share the request-base path and Prepaid has
                // its own request. Any other PackagePlan value matches neither branch, so the
                // method returns the initial Model with Result unset.
                if (packagePlan == PackagePlan.Postpaid || packagePlan == PackagePlan.PostpaidLineUsername)
                {
                    var requestBase = GetRequestBase();
                    var request = new ChangePackageRequest()
                    {
                        Id = packageId,
                        Ban = requestBase.Ban,
                        ServiceType = requestBase.ServiceType,
                        Ben = requestBase.Ben,
                        Service = requestBase.Service
                    };

                    // After the change returns, the whole app cache is purged through the XApp
                    // instance, so cached lookups are fetched again under the new package. If
                    // Fetch throws, control jumps to the catch before the purge and the cache is
                    // left as it was.
                    response.Result = await Fetch(() => _client.Packages().ChangePackage(request), _policyRetry3XAndLog, nameof(ChangePackage));

                    ((XApp)Application.Current).PurgeCache(true);
                }
                else if (packagePlan == PackagePlan.Prepaid)
                {
                    // The prepaid request takes its number from
                    // XApp.UserProfile.ActiveSubscriberService instead of GetRequestBase, and
                    // carries no Ban, Ben or ServiceType.
                    var request = new ChangePrepaidPackageRequest()
                    {
                        Id = packageId,
                        Msisdn = XApp.UserProfile.ActiveSubscriberService,
                    };

                    // The same purge follows here, again only when Fetch completes without
                    // throwing.
                    response.Result = await Fetch(() => _client.Packages().ChangePrepaidPackageAsync(request), _policyRetry3XAndLog, nameof(ChangePackage));

                    ((XApp)Application.Current).PurgeCache(true);
                }
            }
            catch (Exception exception)
            {
                response = HandleExceptions<OrderResult>(exception, nameof(ChangePackage));
            }

            return response;
        }

        public async Task<Model<List<PackagePrepaidModel>>> GetPrepaidPackageListAsync(string msisdn)
        {
            Model<List<PackagePrepaidModel>> response = new Model<List<PackagePrepaidModel>>();
            try
            {
                var request = new PrepaidRequestBase() { Msisdn = msisdn };
                // Tariffs are kept for CacheDurationBrief. As with the prepaid account status,
                // only the method name is passed to FetchAndCache, not the msisdn.
                response.Result = await FetchAndCache(() => _client.Packages().GetPrepaidTariffsAsync(request), _policyRetry3XAndLog, CacheDurationBrief, nameof(GetPrepaidPackageListAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<List<PackagePrepaidModel>>(exception, nameof(GetPrepaidPackageListAsync));
            }

            return response;
        }

        public async Task<Model<List<Binding>>> GetBindingsInformationAsync()
        {
            var response = new Model<List<Binding>>();
            try
            {
                // The request base is sent unchanged, and the result is cached for
                // CacheDurationMedium.
                var request = GetRequestBase();
                response.Result = await FetchAndCache(() => _client.GetBindingsInformationAsync(request), _policyRetry3XAndLog, CacheDurationMedium, nameof(GetBindingsInformationAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<List<Binding>>(exception, nameof(GetBindingsInformationAsync));
            }

            return response;
        }

        public async Task<Model<List<DeviceInsurance>>> GetDevicesInsurancesAsync()
        {
            var response = new Model<List<DeviceInsurance>>();
            try
            {
                var requestBase = GetRequestBase();

                // This request has no ServiceType, and the subscriber's Service value is sent in
                // the Msisdn field.
                var request = new DeviceInsurancesRequest
                {
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    Msisdn = requestBase.Service
                };

                response.Result = await FetchAndCache(() => _client.Device().GetDeviceInsurancesAsync(request), _policyRetry3XAndLog, CacheDurationNormal, nameof(GetDevicesInsurancesAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<List<DeviceInsurance>>(exception, nameof(GetDevicesInsurancesAsync));
            }

            return response;
        }

        public async Task<Model<List<string>>> GetDeviceManufacturersAsync()
        {
            var response = new Model<List<string>>();
            try
            {
                // The manufacturer list takes no input and is not tied to the subscriber, so it
                // gets CacheDurationLong.
                response.Result = await FetchAndCache(() => _client.Device().GetDeviceManufacturersAsync(), _policyRetry3XAndLog, CacheDurationLong, nameof(GetDeviceManufacturersAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<List<string>>(exception, nameof(GetDeviceManufacturersAsync));
            }

            return response;
        }

        public async Task<Model<List<DeviceDataModel>>> GetDeviceModelsAsync(string manufacturer)
        {
            var response = new Model<List<DeviceDataModel>>();
            try
            {
                // Models are looked up per manufacturer and fetched uncached on every call, since
                // the argument changes between calls.
                response.Result = await Fetch(() => _client.Device().GetDeviceModelsAsync(new DeviceDataRequest(){ Manufacturer = manufacturer }), _policyRetry3XAndLog, nameof(GetDeviceModelsAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<List<DeviceDataModel>>(exception, nameof(GetDeviceModelsAsync));
            }

            return response;
        }

        /// <summary>
        /// Sets the subscriber's device to deviceId, using the request-base fields plus the new id.
        /// </summary>
        public async Task<Model<string>> PutDeviceAsync(int deviceId)
        {
            var response = new Model<string>();
            try
            {
                var requestBase = GetRequestBase();
                var request = new ChangeDeviceRequest()
                {
                    ServiceType = requestBase.ServiceType,
                    Ban = requestBase.Ban,
                    Service = requestBase.Service,
                    Ben = requestBase.Ben,
                    DeviceId = deviceId
                };

                // Invoke returns no value, so on success the returned Model<string> keeps Result
                // unset; success is told apart from failure only by what HandleExceptions puts
                // into the model.
                await Invoke(() => _client.Device().PutDeviceAsync(request), _policyRetry3XAndLog, nameof(PutDeviceAsync));
                // Invalidation runs only after Invoke completes without throwing, so a failed
                // change leaves the cached device entry untouched.
                InvalidateCache(nameof(GetDeviceAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<string>(exception, nameof(PutDeviceAsync));
            }

            return response;
        }

        public async Task<Model<string>> VerifyToken()
        {
            var response = new Model<string>();
            try
            {
                // Only success or failure matters: success returns an empty Model, and failure
                // returns the one built by HandleExceptions.
                await Invoke(() => _client.VerifyTokenAsync(), _policyRetry3XAndLog, nameof(VerifyToken));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<string>(exception, nameof(VerifyToken));
            }

            return response;
        }

        public async Task<Model<List<Country>>> GetRoamingCountriesAsync()
        {
            var response = new Model<List<Country>>();
            try
            {
                // The country list takes no input and is cached for CacheDurationLong.
                response.Result = await FetchAndCache(() => _client.Roaming().GetRoamingCountriesAsync(), _policyRetry3XAndLog, CacheDurationLong, nameof(GetRoamingCountriesAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<List<Country>>(exception, nameof(GetRoamingCountriesAsync));
            }

            return response;
        }

        public async Task<Model<List<Operator>>> GetRoamingOperatorsAsync(string countryId)
        {
            var response = new Model<List<Operator>>();
            try
            {
                var baseRequest = GetRequestBase();

                // The single countryId is wrapped in a one-element list because the request takes
                // a list of ids. WithPrices is set to true, and the result is not cached because
                // it varies by countryId.
                response.Result = await Fetch(() => _client.Roaming().GetRoamingOperatorsAsync(new OperatorRequest()
                {
                    CountryId = new List<string>() { countryId },
                    WithPrices = true,
                    Ban = baseRequest.Ban,
                    Ben = baseRequest.Ben,
                    Service = baseRequest.Service,
                    ServiceType = baseRequest.ServiceType
                }), _policyRetry3XAndLog, nameof(GetRoamingOperatorsAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<List<Operator>>(exception, nameof(GetRoamingOperatorsAsync));
            }

            return response;
        }

        public async Task<Model<bool>> ChangePasswordAsync(string oldPassword, string newPassword)
        {
            // Result is preset to true because Invoke returns nothing. A thrown exception replaces
            // the whole model, so true means the call completed without an exception.
            var response = new Model<bool> { Result = true };
            try
            {
                // Both passwords go into the request exactly as given; no checks on them are made
                // in this method.
                await Invoke(
                    () => _client.UserAccount().ChangePasswordAsync(new ChangePasswordRequest
                    {
                        CurrentPassword = oldPassword,
                        NewPassword = newPassword
                    }),
                    _policyRetry3XAndLog,
                    nameof(ChangePasswordAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<bool>(exception, nameof(ChangePasswordAsync));
            }

            return response;
        }

        public async Task<Model<SecuritySettingsV2>> GetSecuritySettingsAsync()
        {
            var response = new Model<SecuritySettingsV2>();
            try
            {
                // Read through the V2 client call and not cached, so nothing needs invalidating
                // after UpdateSecuritySettingsAsync.
                response.Result = await Fetch(() => _client.UserAccount().GetSecuritySettingsV2Async(), _policyRetry3XAndLog, nameof(GetSecuritySettingsAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<SecuritySettingsV2>(exception, nameof(GetSecuritySettingsAsync));
            }

            return response;
        }

        public async Task<Model<bool>> UpdateSecuritySettingsAsync(UpdateSecuritySettingsV2Request securitySettings)
        {
            // Result is preset to true, as in ChangePasswordAsync, so a completed Invoke reports
            // success.
            var response = new Model<bool> { Result = true };
            try
            {
                // The caller's request object is passed to the client unchanged.
                await Invoke(
                    () => _client.UserAccount().UpdateSecuritySettingsV2Async(securitySettings),
                    _policyRetry3XAndLog,
                    nameof(UpdateSecuritySettingsAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<bool>(exception, nameof(UpdateSecuritySettingsAsync));
            }

            return response;
        }
    }
}
