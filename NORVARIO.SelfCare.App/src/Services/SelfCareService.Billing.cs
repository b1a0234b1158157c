/*
 * Wraps the self-care client's billing, bill-settings, SEPA, usage, option and payment-order calls
 * for the app, each returning a Model<T> that holds either the server result or whatever
 * HandleExceptions builds from a caught exception. Every server call runs under the shared
 * _policyRetry3XAndLog policy and is tagged with its caller's name. Reads of settings, bills and
 * usage go through FetchAndCache with a duration constant, while changes and document downloads go
 * through Fetch or Invoke. After a change succeeds, the method passes the names of the affected
 * getters to InvalidateCache, the same names those getters give FetchAndCache, so their next call
 * reaches the server again.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Bravinor.A1.SelfCare.Model.Bills;
using Bravinor.A1.SelfCare.Model.PaymentOrders;
using Bravinor.A1.SelfCare.Model.Usage;
using Polly;
using Refit;

namespace NORVARIO.SelfCare.App.Services
{
    public partial class SelfCareService : ISelfCareService
    {
        /// <summary>
        /// Returns the bill list for the request base from GetRequestBase, cached for
        /// CacheDurationMedium, a longer or shorter window than the CacheDurationNormal used by the
        /// settings getters. PaymentDelayAsync and CreatePaymentOrderAsync clear this entry by
        /// name.
        /// </summary>
        public async Task<Model<BillModel>> GetBillsAsync()
        {
            var response = new Model<BillModel>();
            try
            {
                response.Result = await FetchAndCache(() => _client
                        .Bills()
                        .GetBillsAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    CacheDurationMedium,
                    nameof(GetBillsAsync));
            }
            catch (Exception ex)
            {
                // The whole Model is replaced, so the caller gets the error shape from
                // HandleExceptions rather than an empty Result.
                response = HandleExceptions<BillModel>(ex, nameof(GetBillsAsync));
            }

            return response;
        }

        /// <summary>
        /// Asks the server for a payment delay on the current bills. The server returns no body, so
        /// the Model carries true on success and the HandleExceptions result on failure.
        /// </summary>
        public async Task<Model<bool>> PaymentDelayAsync()
        {
            // Result starts as true because Invoke returns nothing to assign. If the call
            // succeeds, this value is what the caller sees.
            var response = new Model<bool> { Result = true };
            try
            {
                await this.Invoke(() => _client
                        .Bills()
                        .PaymentDelayAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    nameof(PaymentDelayAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<bool>(ex, nameof(PaymentDelayAsync));
            }

            // Placed outside the try, so the bills cache is cleared whether the delay request
            // succeeded or failed. The next GetBillsAsync therefore always refetches.
            this.InvalidateCache(nameof(GetBillsAsync));
            return response;
        }

        /// <summary>
        /// Downloads the PDF of one bill by id for the subscriber in the current request base. It
        /// is not cached, so each call downloads the file again.
        /// </summary>
        public async Task<Model<Stream>> GetBillPdfAsync(string id)
        {
            var response = new Model<Stream>();
            try
            {
                // GetBillRequest needs the bill id next to the subscriber fields, so the base
                // values are copied field by field into a new request.
                var currentBase = GetRequestBase();
                var request = new GetBillRequest()
                {
                    Ban = currentBase.Ban,
                    Ben = currentBase.Ben,
                    Id = id,
                    Service = currentBase.Service,
                    ServiceType = currentBase.ServiceType
                };

                response.Result = await Fetch(() => _client
                        .Bills()
                        .GetBillPdfAsync(request),
                    _policyRetry3XAndLog,
                    nameof(GetBillPdfAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<Stream>(ex, nameof(GetBillPdfAsync));
            }

            return response;
        }

        /// <summary>
        /// Turns off the TV option by activating the TV drop option on the server. ActivateTvOption
        /// does the reverse by deactivating that drop option.
        /// </summary>
        public async Task<Model<OrderResult>> DeactivateTvOption()
        {
            var response = new Model<OrderResult>();
            try
            {
                response.Result = await Fetch(() => _client
                        .Options()
                        .ActivateTvDropOptionAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    nameof(DeactivateTvOption));

                // Runs only after Fetch returned without throwing, so a failed order leaves the
                // package plan and package list caches as they were. On success both are cleared,
                // because the package contents have changed.
                InvalidateCache(nameof(GetLineUsernamePackagePlanAsync));
                InvalidateCache(nameof(GetLineUsernamePackageListAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, nameof(DeactivateTvOption));
            }

            return response;
        }

        /// <summary>
        /// Mirror of DeactivateTvOption: it deactivates the TV drop option, and it clears the same
        /// two package caches, but only on success.
        /// </summary>
        public async Task<Model<OrderResult>> ActivateTvOption()
        {
            var response = new Model<OrderResult>();
            try
            {
                response.Result = await Fetch(() => _client
                        .Options()
                        .DeactivateTvDropOptionAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    nameof(ActivateTvOption));

                InvalidateCache(nameof(GetLineUsernamePackagePlanAsync));
                InvalidateCache(nameof(GetLineUsernamePackageListAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, nameof(ActivateTvOption));
            }

            return response;
        }

        /// <summary>
        /// Same pattern for fixed telephony: removing the option means activating the
        /// fixed-telephony drop option, and only a successful order clears the package plan and
        /// list caches.
        /// </summary>
        public async Task<Model<OrderResult>> DeactivateFixOption()
        {
            var response = new Model<OrderResult>();
            try
            {
                response.Result = await Fetch(() => _client
                        .Options()
                        .ActivateFixedTelephonyDropOptionAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    nameof(DeactivateFixOption));

                InvalidateCache(nameof(GetLineUsernamePackagePlanAsync));
                InvalidateCache(nameof(GetLineUsernamePackageListAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, nameof(DeactivateFixOption));
            }

            return response;
        }

        /// <summary>
        /// Adds fixed telephony back by deactivating its drop option. The two package caches are
        /// cleared only when the call did not throw.
        /// </summary>
        public async Task<Model<OrderResult>> ActivateFixOption()
        {
            var response = new Model<OrderResult>();
            try
            {
                response.Result = await Fetch(() => _client
                        .Options()
                        .DeactivateFixedTelephonyDropOptionAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    nameof(ActivateFixOption));

                InvalidateCache(nameof(GetLineUsernamePackagePlanAsync));
                InvalidateCache(nameof(GetLineUsernamePackageListAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, nameof(ActivateFixOption));
            }

            return response;
        }

        /// <summary>
        /// Unlike GetBillPdfAsync, the subscriber fields come from the caller rather than
        /// GetRequestBase. This lets a detailed bill be fetched for any account and service the
        /// caller names, and the server gets the specification PDF endpoint.
        /// </summary>
        public async Task<Model<Stream>> GetDetailedBillPdfAsync(string id, string ban, string ben, string service,
            SubscriberServiceType serviceType)
        {
            var response = new Model<Stream>();
            try
            {
                var request = new GetBillRequest()
                {
                    Ban = ban,
                    Ben = ben,
                    Id = id,
                    Service = service,
                    ServiceType = serviceType
                };

                response.Result = await Fetch(() => _client
                        .Bills()
                        .GetBillSpecPdfAsync(request),
                    _policyRetry3XAndLog,
                    nameof(GetDetailedBillPdfAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<Stream>(ex, nameof(GetDetailedBillPdfAsync));
            }

            return response;
        }

        /// <summary>
        /// Usage analysis for the current request base, cached for CacheDurationNormal. No method
        /// in this class clears this cache, so it refreshes only when the duration runs out.
        /// </summary>
        public async Task<Model<UsageAnalysisModel>> GetUsageAnalysisAsync()
        {
            var response = new Model<UsageAnalysisModel>();

            try
            {
                response.Result = await FetchAndCache(() => _client
                        .Usage()
                        .GetUsageAnalysisAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    CacheDurationNormal,
                    nameof(GetUsageAnalysisAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<UsageAnalysisModel>(ex, nameof(GetUsageAnalysisAsync));
            }

            return response;
        }

        /// <summary>
        /// Bill delivery settings, cached for CacheDurationNormal. PutBillType,
        /// PutBillItemizedAsync and PutBillCycle all clear this entry after a successful change.
        /// </summary>
        public async Task<Model<BillTypeModel>> GetBillTypeAsync()
        {
            var response = new Model<BillTypeModel>();
            try
            {
                response.Result = await FetchAndCache(() => _client
                    .BillSettings()
                    .GetBillTypeAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    CacheDurationNormal,
                    nameof(GetBillTypeAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<BillTypeModel>(ex, nameof(GetBillTypeAsync));
            }

            return response;
        }

        /// <summary>
        /// Reads the SEPA mandate settings with caching. ChangeSepaAsync does not clear this entry,
        /// so a changed mandate can still be served from cache until CacheDurationNormal expires.
        /// </summary>
        public async Task<Model<SepaSettings>> GetSepaSettings()
        {
            var response = new Model<SepaSettings>();
            try
            {
                response.Result = await FetchAndCache(() => _client
                        .BillSettings()
                        .GetSepaAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    CacheDurationNormal,
                    nameof(GetSepaSettings));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<SepaSettings>(ex, nameof(GetSepaSettings));
            }

            return response;
        }

        /// <summary>
        /// Sends one SEPA action, confirmed by an SMS code and its verification id, chosen by the
        /// exact string actionType: "change", "activate" or "deactivate". Any other value makes no
        /// server call and returns a Model with the default Result.
        /// </summary>
        public async Task<Model<OrderResult>> ChangeSepaAsync(SepaSettings settings, string smsCode,
            long verificationId, string actionType)
        {
            var response = new Model<OrderResult>();

            try
            {
                // Subscriber fields come from XApp.UserProfile rather than GetRequestBase. The
                // settings argument is read here for every action, so a null settings throws
                // inside the try and comes back through HandleExceptions, even for "deactivate".
                var request = new ChangeSepaRequest()
                {
                    Iban = settings.Iban,
                    SmsCode = smsCode,
                    SmsVerificationId = verificationId,
                    Ban = XApp.UserProfile.ActiveSubscriberBan,
                    Ben = XApp.UserProfile.ActiveSubscriberBen,
                    Service = XApp.UserProfile.ActiveSubscriberService,
                    ServiceType = XApp.UserProfile.ActiveService
                };

                // Built before the switch as well, and carrying no IBAN, because deactivation
                // sends only the SMS confirmation and the subscriber fields.
                var deactivateSepaRequest = new DeactivateSepaRequest()
                {
                    SmsCode = smsCode,
                    SmsVerificationId = verificationId,
                    Ban = XApp.UserProfile.ActiveSubscriberBan,
                    Ben = XApp.UserProfile.ActiveSubscriberBen,
                    Service = XApp.UserProfile.ActiveSubscriberService,
                    ServiceType = XApp.UserProfile.ActiveService
                };

                // The match is case-sensitive: "Change" matches no case and is treated as an
                // unknown action.
                switch (actionType)
                {
                    case "change":
                        response.Result = await Fetch(() => _client
                                .BillSettings()
                                .UpdateSepaAsync(request),
                        _policyRetry3XAndLog,
                        nameof(ChangeSepaAsync));
                        break;
                    case "activate":
                        response.Result = await Fetch(() => _client
                                .BillSettings()
                                .ActivateSepaAsync(request),
                        _policyRetry3XAndLog,
                        nameof(ChangeSepaAsync));
                        break;
                    // Only this branch sends deactivateSepaRequest. The "change" and "activate"
                    // branches both send the IBAN-bearing request, each to its own endpoint.
                    case "deactivate":
                        response.Result = await Fetch(() =>
                            _client
                                .BillSettings()
                                .DeactivateSepaAsync(deactivateSepaRequest),
                        _policyRetry3XAndLog,
                        nameof(ChangeSepaAsync));
                        break;
                }
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, nameof(ChangeSepaAsync));
            }

            return response;
        }

        /// <summary>
        /// Downloads a SEPA document by its id alone, with no subscriber fields, and it is not
        /// cached.
        /// </summary>
        public async Task<Model<Stream>> GetSepaDocumentAsync(string eId)
        {
            var response = new Model<Stream>();
            try
            {
                response.Result = await Fetch(() => _client
                    .BillSettings()
                    .GetSepaDocumentAsync(new GetSepaDocumentRequest()
                    {
                        Eid = eId
                    }),
                _policyRetry3XAndLog,
                nameof(GetSepaDocumentAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<Stream>(ex, nameof(GetSepaDocumentAsync));
            }

            return response;
        }

        /// <summary>
        /// A document of a package change (pre-contract information or the contract summary) by
        /// its id from the change preview.
        /// </summary>
        public async Task<Model<Stream>> GetPortalChangeDocumentAsync(string eId)
        {
            var response = new Model<Stream>();
            try
            {
                // Only the document id is sent, as for the SEPA documents.
                response.Result = await Fetch(() => _client
                    .Documents()
                    .GetPortalChangeDocumentAsync(new Bravinor.A1.SelfCare.Model.Packages.PortalChangeDocumentRequest()
                    {
                        Eid = eId
                    }),
                _policyRetry3XAndLog,
                nameof(GetPortalChangeDocumentAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<Stream>(ex, nameof(GetPortalChangeDocumentAsync));
            }

            return response;
        }

        /// <summary>
        /// Maps the BillTypeModel onto a change request, adding the subscriber fields from
        /// GetRequestBase. The model's BillTypeId becomes the request's BillType.
        /// </summary>
        public async Task<Model<OrderResult>> PutBillType(BillTypeModel billTypeModel)
        {
            var response = new Model<OrderResult>();
            try
            {
                var currentBase = GetRequestBase();
                var request = new ChangeBillTypeRequest()
                {
                    ServiceType = currentBase.ServiceType,
                    Ban = currentBase.Ban,
                    Service = currentBase.Service,
                    Ben = currentBase.Ben,
                    BillType = billTypeModel.BillTypeId,
                    SmsReminder = billTypeModel.SmsReminder,
                    Email = billTypeModel.Email,
                    SmsDueDateReminder = billTypeModel.SmsDueDateReminder,
                    SmsReminderPhoneNumber = billTypeModel.SmsReminderPhoneNumber
                };

                response.Result = await Fetch(() => _client
                        .BillSettings()
                        .PutBillTypeAsync(request),
                    _policyRetry3XAndLog,
                    nameof(PutBillType));

                // Cleared only after a successful change. For example, if GetBillTypeAsync
                // returned a cached paper bill type, its next call after this point fetches the
                // new type from the server instead of waiting out CacheDurationNormal.
                InvalidateCache(nameof(GetBillTypeAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, nameof(PutBillType));
            }

            return response;
        }

        /// <summary>
        /// Billing cycle settings, cached for CacheDurationNormal. PutBillCycle clears this entry.
        /// </summary>
        public async Task<Model<BillingCycleModel>> GetBillCycleAsync()
        {
            var response = new Model<BillingCycleModel>();
            try
            {
                response.Result = await FetchAndCache(() => _client
                    .BillSettings()
                    .GetBillCycleAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    CacheDurationNormal,
                    nameof(GetBillCycleAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<BillingCycleModel>(ex, nameof(GetBillCycleAsync));
            }

            return response;
        }

        /// <summary>
        /// Whether the bill is itemized, cached for CacheDurationNormal. PutBillItemizedAsync
        /// clears this entry.
        /// </summary>
        public async Task<Model<BillItemizedModel>> GetBillItemizedAsync()
        {
            var response = new Model<BillItemizedModel>();
            try
            {
                response.Result = await FetchAndCache(() => _client
                    .BillSettings()
                    .GetBillItemizedAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    CacheDurationNormal,
                    nameof(GetBillItemizedAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<BillItemizedModel>(ex, nameof(GetBillItemizedAsync));
            }

            return response;
        }

        /// <summary>
        /// Switches itemized billing on or off for the current request base.
        /// </summary>
        public async Task<Model<OrderResult>> PutBillItemizedAsync(bool isItemized)
        {
            var response = new Model<OrderResult>();
            try
            {
                var currentBase = GetRequestBase();
                var request = new ChangeBillItemizedRequest()
                {
                    ServiceType = currentBase.ServiceType,
                    Ban = currentBase.Ban,
                    Service = currentBase.Service,
                    Ben = currentBase.Ben,
                    IsBillItemized = isItemized
                };

                response.Result = await Fetch(() => _client
                    .BillSettings()
                    .PutBillItemizedAsync(request),
                    _policyRetry3XAndLog,
                    nameof(PutBillItemizedAsync));

                // The bill type entry is cleared too, not just the itemized entry. Both are
                // cleared only when Fetch did not throw.
                InvalidateCache(nameof(GetBillTypeAsync));
                InvalidateCache(nameof(GetBillItemizedAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, nameof(PutBillItemizedAsync));
            }

            return response;
        }

        /// <summary>
        /// Moves the account to the billing cycle with the given id. On success it clears three
        /// caches, so bill type, cycle and profile reads all refetch.
        /// </summary>
        public async Task<Model<OrderResult>> PutBillCycle(string billCycleId)
        {
            var response = new Model<OrderResult>();
            try
            {
                var currentBase = GetRequestBase();
                var request = new ChangeBillCycleRequest()
                {
                    ServiceType = currentBase.ServiceType,
                    Ban = currentBase.Ban,
                    Service = currentBase.Service,
                    Ben = currentBase.Ben,
                    BillingCycleId = billCycleId
                };

                response.Result = await Fetch(() => _client
                    .BillSettings()
                    .PutBillCycleAsync(request),
                    _policyRetry3XAndLog,
                    nameof(PutBillCycle));

                InvalidateCache(nameof(GetBillTypeAsync));
                InvalidateCache(nameof(GetBillCycleAsync));
                // The profile carries the cycle day.
                InvalidateCache(nameof(GetCustomerProfileAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, nameof(PutBillCycle));
            }

            return response;
        }

        /// <summary>
        /// Validates an IBAN on the server and returns the matching BIC. Nothing is cached or
        /// cleared, so each call queries the server.
        /// </summary>
        public async Task<Model<BicResponse>> ValidateIbanAndGetBicAsync(string iban)
        {
            var response = new Model<BicResponse>();
            try
            {
                response.Result = await Fetch(() => _client
                    .BillSettings().
                    ValidateIbanAndGetBic(new ValidateIbanAndGetBicRequest()
                    {
                        Iban = iban
                    }),
                _policyRetry3XAndLog,
                nameof(ValidateIbanAndGetBicAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<BicResponse>(ex, nameof(ValidateIbanAndGetBicAsync));
            }

            return response;
        }

        /// <summary>
        /// Creates a payment order for one bill of the current subscriber. UseWebViewCallback is
        /// set to true on the request.
        /// </summary>
        public async Task<Model<PaymentOrderResponse>> CreatePaymentOrderAsync(string billId)
        {
            var response = new Model<PaymentOrderResponse>();

            try
            {
                var currentBase = GetRequestBase();
                var request = new BillPaymentOrderRequest()
                {
                    Ban = currentBase.Ban,
                    Ben = currentBase.Ben,
                    Service = currentBase.Service,
                    ServiceType = currentBase.ServiceType,
                    BillId = billId,
                    UseWebViewCallback = true
                };

                response.Result = await this.Fetch(() => _client
                        .PaymentOrders()
                        .CreateBillPaymentOrderAsync(request),
                    _policyRetry3XAndLog,
                    nameof(CreatePaymentOrderAsync));

                // Runs only after the order was created, so the next GetBillsAsync refetches the
                // bill list instead of returning the cached copy from before the order.
                this.InvalidateCache(nameof(GetBillsAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<PaymentOrderResponse>(ex, nameof(CreatePaymentOrderAsync));
            }

            return response;
        }
        
        /// <summary>
        /// Creates a top-up order for a recipient phone number and amount. The request carries no
        /// subscriber fields from GetRequestBase.
        /// </summary>
        public async Task<Model<PaymentOrderResponse>> CreateTopUpOrderAsync(double amount, string recipientNumber)
        {
            var response = new Model<PaymentOrderResponse>();

            try
            {
                var request = new TopUpPaymentOrderRequest()
                {
                    UseWebViewCallback = true,
                    Amount = amount,
                    RecipientPhoneNumber = recipientNumber
                };

                response.Result = await this.Fetch(() => _client
                        .PaymentOrders()
                        .CreateTopUpsOrderAsync(request),
                    _policyRetry3XAndLog,
                    nameof(CreateTopUpOrderAsync));

                // Both the top-up history and the prepaid account status are cleared after a
                // successful order, so their next reads reach the server.
                this.InvalidateCache(nameof(GetTopUpHistory));
                this.InvalidateCache(nameof(GetPrepaidAccountStatusAsync));
            }
            catch (Exception ex)
            {
                response = HandleExceptions<PaymentOrderResponse>(ex, nameof(CreateTopUpOrderAsync));
            }

            return response;
        }
    }
}
