/*
 * Wraps the self-care client's top-up, campaign, customer-contact and user-account calls so that
 * each one returns a Model<T> instead of throwing. Each method builds its request, often copying
 * Ban, Ben, Service and ServiceType from GetRequestBase. It then runs the client call through
 * Fetch, FetchAndCache or Invoke with _policyRetry3XAndLog and a string name, and any exception
 * becomes the returned model through HandleExceptions under that same name. Reads cache through
 * FetchAndCache with CacheDurationNormal or CacheDurationLong, and the matching writes call
 * InvalidateCache with the read's name only after the write has succeeded. The password-reset
 * calls share state through _client.Token.
 */
using NORVARIO.SelfCare.App.Domain;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Campaigns;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.PaymentOrders;
using Bravinor.A1.SelfCare.Model.TopUps;
using Bravinor.A1.SelfCare.Model.UserAccount;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.Services
{
    public partial class SelfCareService : ISelfCareService
    {
        /// <summary>
        /// Validates a top-up payment order for recipientNumber; only success or failure is
        /// reported, since Invoke's outcome is not copied into the model.
        /// </summary>
        public async Task<Model<PaymentOrderResponse>> CreateTopUpOrderValidateAsync(double amount, string recipientNumber)
        {
            var response = new Model<PaymentOrderResponse>();
            try
            {
                // Unlike the transfer requests below, nothing comes from GetRequestBase; the order
                // carries only the amount, the recipient number and the webview flag.
                var request = new TopUpPaymentOrderRequest
                {
                    // we use webview to use the callback urls
                    UseWebViewCallback = true,
                    Amount = amount,
                    RecipientPhoneNumber = recipientNumber,
                };

                await Invoke(() => _client.PaymentOrders().CreateTopUpOrderValidateAsync(request), _policyRetry3XAndLog, "CreateTopUpOrderValidateAsync");

            }
            catch (Exception ex)
            {
                // HandleExceptions builds a new model for the failure, replacing the empty one
                // created above; the string is the same operation name given to Invoke.
                response = HandleExceptions<PaymentOrderResponse>(ex, "CreateTopUpOrderValidateAsync");
            }

            return response;
        }

        /// <summary>
        /// Campaigns are cached with CacheDurationNormal under "ListCampaigns"; none of the writes
        /// here invalidate that name, so a cached list is served until its duration runs out.
        /// </summary>
        public async Task<Model<List<CampaignResponse>>> ListCampaigns()
        {
            var response = new Model<List<CampaignResponse>>();
            try
            {
                response.Result = await FetchAndCache(
                    () => _client.Campaigns().ListCampaigns(),
                    _policyRetry3XAndLog,
                    CacheDurationNormal, "ListCampaigns");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<List<CampaignResponse>>(ex, "ListCampaigns");
            }

            return response;
        }

        /// <summary>
        /// Plain Fetch is used, so the network-quality campaign is requested again on every call
        /// rather than cached.
        /// </summary>
        public async Task<Model<NQCampaignResponse>> GetNQCampaign()
        {
            var response = new Model<NQCampaignResponse>();
            try
            {
                response.Result = await Fetch(
                    () => _client.Campaigns().GetNQCampaign(),
                    _policyRetry3XAndLog,
                    "GetNQCampaign");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<NQCampaignResponse>(ex, "GetNQCampaign");
            }

            return response;
        }

        /// <summary>
        /// Only userSatisfied is required; every other field defaults to null, false or
        /// UnsatisfiedFeedbackReason.None, so a satisfied user can send just that flag.
        /// </summary>
        public async Task<Model<NQFeedbackResponse>> AddNetworkQualityFeedback(
            bool userSatisfied,
            UnsatisfiedFeedbackReason reason = UnsatisfiedFeedbackReason.None,
            string address = null,
            double? lon = null,
            double? lat = null,
            bool requiresFeedback = false,
            string contactNumber = null,
            string comment = null,
            string cellInfo = null,
            string cellLocation = null,
            string deviceData = null)
        {
            var response = new Model<NQFeedbackResponse>();
            try
            {
                // The request is created inside the lambda, so each time the delegate runs it
                // builds a new NQFeedbackRequest from the captured arguments.
                response.Result = await Fetch(() => _client.Campaigns().AddNetworkQualityFeedback(new NQFeedbackRequest
                {
                    Address = address,
                    Reason = reason,
                    Comment = comment,
                    ContactNumber = contactNumber,
                    CustomerRequiresFeedback = requiresFeedback,
                    IsCustomerSatisfied = userSatisfied,
                    Latitude = lat,
                    Longitude = lon,
                    CellInfo = cellInfo,
                    CellLocation = cellLocation,
                    DeviceData = deviceData,
                }), _policyRetry3XAndLog, "AddNetworkQualityFeedback");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<NQFeedbackResponse>(ex, "AddNetworkQualityFeedback");
            }

            return response;
        }
        /// <summary>
        /// Reads the top-up history for the current service and caches it under "GetTopUpHistory",
        /// the name that PostTopUpsTransferAsync and ValidateTopUpTransfer later invalidate.
        /// </summary>
        public async Task<Model<TopUpsModel>> GetTopUpHistory()
        {
            var response = new Model<TopUpsModel>();
            try
            {
                var requestBase = GetRequestBase();
                // PageSize is int.MaxValue, so the whole history is asked for as a single page
                // instead of being paged through.
                var topUpsFilter = new TopUpsFilter
                {
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType,
                    PageSize = int.MaxValue,
                };

                response.Result = await FetchAndCache(() => _client.TopUps().GetTopUpsAsync(topUpsFilter), _policyRetry3XAndLog, CacheDurationNormal, "GetTopUpHistory");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<TopUpsModel>(ex, "GetTopUpHistory");
            }

            return response;
        }
        /// <summary>
        /// Sends credit from the current account, whose Ban, Ben, Service and ServiceType come from
        /// GetRequestBase, to phoneNumber, with message passed as AdditionalText.
        /// </summary>
        public async Task<Model<OrderResultModel>> PostTopUpsTransferAsync(
            string phoneNumber,
            double amount,
            string message)
        {
            var response = new Model<OrderResultModel>();
            try
            {
                var requestBase = GetRequestBase();
                var request = new TopUpTransferRequest
                {
                    ServiceType = requestBase.ServiceType,
                    Ban = requestBase.Ban,
                    Service = requestBase.Service,
                    Ben = requestBase.Ben,
                    Amount = amount,
                    AdditionalText = message,
                    RecipientPhoneNumber = phoneNumber,
                };

                // Invoke keeps no result, so on success the returned model has no Result set; only
                // a failure replaces it.
                await Invoke(() => _client.TopUps().TopUpTransferAsync(request), _policyRetry3XAndLog, "PostTopUpsTransferAsync");
                // Both invalidations run only after Invoke returns; if it throws, control jumps to
                // the catch and the cached history and prepaid status stay as they were. Each name
                // must match the one its read caches under, or the stale entry survives.
                InvalidateCache("GetTopUpHistory");
                InvalidateCache("GetPrepaidAccountStatusAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResultModel>(ex, "PostTopUpsTransferAsync");
            }

            return response;
        }
        /// <summary>
        /// Fetches the combine-and-save promotion by sending the request base itself as the
        /// request; the answer is not cached.
        /// </summary>
        public async Task<Model<CombineAndSaveInformationResponse>> GetCombineAndSave()
        {
            var response = new Model<CombineAndSaveInformationResponse>();
            try
            {
                var requestBase = GetRequestBase();

                response.Result = await Fetch(() => _client.Campaigns().GetCombineAndSavePromotionAsync(requestBase), _policyRetry3XAndLog, "GetCombineAndSave");

            }
            catch (Exception ex)
            {
                response = HandleExceptions<CombineAndSaveInformationResponse>(ex, "GetCombineAndSave");
            }

            return response;
        }
        /// <summary>
        /// The application list is cached with CacheDurationLong under "GetA1ApplicationsAsync",
        /// and nothing here clears it, so it lives for that whole duration.
        /// </summary>
        public async Task<Model<List<ObratraApplication>>> GetA1ApplicationsAsync()
        {
            Model<List<ObratraApplication>> response = new Model<List<ObratraApplication>>();
            try
            {
                response.Result = await FetchAndCache(() => _client.MobileApp().GetA1ApplicationsAsync(), _policyRetry3XAndLog, CacheDurationLong, "GetA1ApplicationsAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<List<ObratraApplication>>(ex, "GetA1ApplicationsAsync");
            }

            return response;
        }
        /// <summary>
        /// Requests a PDF bill for the top-up identified by transactionId, passing the given name,
        /// street and city through with the account fields. The client's Stream goes into Result
        /// unchanged, and this method does not dispose it.
        /// </summary>
        public async Task<Model<Stream>> PostTopUpsBillPdfAsync(string city, string name, string street, string transactionId)
        {
            var response = new Model<Stream>();
            try
            {
                var requestBase = GetRequestBase();
                var request = new CreateTopUpBillPdfRequest
                {
                    Ban = requestBase.Ban,
                    Ben = requestBase.Ben,
                    Service = requestBase.Service,
                    ServiceType = requestBase.ServiceType,
                    CustomerCity = city,
                    CustomerName = name,
                    CustomerStreet = street,
                    TransactionId = transactionId,
                };

                response.Result = await Fetch(() => _client.TopUps().CreateTopUpBillPdfAsync(request), _policyRetry3XAndLog, "PostTopUpsBillPdfAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<Stream>(ex, "PostTopUpsBillPdfAsync");
            }

            return response;
        }
        /// <summary>
        /// Builds the same TopUpTransferRequest as PostTopUpsTransferAsync but calls
        /// TopUpTransferValidateAsync instead of TopUpTransferAsync.
        /// </summary>
        public async Task<Model<OrderResultModel>> ValidateTopUpTransfer(string phoneNumber, double amount, string message)
        {
            var response = new Model<OrderResultModel>();
            try
            {
                var requestBase = GetRequestBase();
                var request = new TopUpTransferRequest
                {
                    ServiceType = requestBase.ServiceType,
                    Ban = requestBase.Ban,
                    Service = requestBase.Service,
                    Ben = requestBase.Ben,
                    Amount = amount,
                    AdditionalText = message,
                    RecipientPhoneNumber = phoneNumber,
                };

                await Invoke(() => _client.TopUps().TopUpTransferValidateAsync(request), _policyRetry3XAndLog, "ValidateTopUpTransfer");
                // Only the top-up history entry is dropped here; the
                // "GetPrepaidAccountStatusAsync" entry that PostTopUpsTransferAsync also clears is
                // kept.
                InvalidateCache("GetTopUpHistory");

                // the API doesn't return something for this method
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResultModel>(ex, "ValidateTopUpTransfer");
            }

            return response;
        }
        /// <summary>
        /// GetRequestBase runs inside the lambda, when the delegate runs, rather than before the
        /// call; it is still inside the try, so a failure there also becomes a failed model.
        /// </summary>
        public async Task<Model<ContactChannelsData>> GetContactChannelsAsync()
        {
            var response = new Model<ContactChannelsData>();
            try
            {
                response.Result = await FetchAndCache(
                    () => _client.Customer().GetContactChannelsAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    CacheDurationLong,
                    "GetContactChannelsAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<ContactChannelsData>(ex, "GetContactChannelsAsync");
            }

            return response;
        }
        /// <summary>
        /// Changes the contact channel and notification mode for the current account; Result holds
        /// the server's OrderResult returned by Fetch.
        /// </summary>
        public async Task<Model<OrderResult>> UpdateContactChannelsAsync(ContactChannel contactChannel, ChannelMode notificationsMode)
        {
            var response = new Model<OrderResult>();
            try
            {
                var requestBase = GetRequestBase();
                var contactChannelRequest = new ContactChannelChangeRequest
                {
                    Ban = requestBase.Ban,
                    Service = requestBase.Service,
                    Ben = requestBase.Ben,
                    ServiceType = requestBase.ServiceType,
                    ContactChannel = contactChannel,
                    NotificationMode = notificationsMode
                };

                // Fetch rather than FetchAndCache: a write's OrderResult is returned once and
                // never cached.
                response.Result = await Fetch(
                   () => _client.Customer().UpdateContactChannelsAsync(contactChannelRequest),
                   _policyRetry3XAndLog,
                   "UpdateContactChannelsAsync");
                // Dropping "GetContactChannelsAsync" after the update makes the next
                // GetContactChannelsAsync call ask the server again instead of returning the old
                // channels.
                InvalidateCache("GetContactChannelsAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, "UpdateContactChannelsAsync");
            }

            return response;
        }

        /// <summary>
        /// Customer addresses are cached with CacheDurationLong under "GetCustomerAddressesAsync",
        /// which UpdateCustomerAddressesAsync clears.
        /// </summary>
        public async Task<Model<AddressData>> GetCustomerAddressesAsync()
        {
            var response = new Model<AddressData>();
            try
            {
                response.Result = await FetchAndCache(
                    () => _client.Customer().GetCustomerAddressesAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    CacheDurationLong,
                    "GetCustomerAddressesAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<AddressData>(ex, "GetCustomerAddressesAsync");
            }

            return response;
        }

        /// <summary>
        /// The change request names which address to change through addressType and carries street,
        /// house number, post code and post alongside the account fields from GetRequestBase.
        /// </summary>
        public async Task<Model<OrderResult>> UpdateCustomerAddressesAsync(ChangeAddressType addressType, string street, string houseNumber, string postCode, string post)
        {
            var response = new Model<OrderResult>();
            try
            {
                var requestBase = GetRequestBase();
                var addressChangeRequest = new AddressChangeRequest
                {
                    Ban = requestBase.Ban,
                    Service = requestBase.Service,
                    Ben = requestBase.Ben,
                    ServiceType = requestBase.ServiceType,
                    AddressType = addressType,
                    Street = street,
                    HouseNumber = houseNumber,
                    PostCode = postCode,
                    Post = post
                };

                response.Result = await Fetch(
                   () => _client.Customer().UpdateCustomerAddressesAsync(addressChangeRequest),
                   _policyRetry3XAndLog,
                   "UpdateCustomerAddressesAsync");
                // Invalidation comes after Fetch, so a failed update leaves the cached addresses
                // in place.
                InvalidateCache("GetCustomerAddressesAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, "UpdateCustomerAddressesAsync");
            }

            return response;
        }

        /// <summary>
        /// Email addresses come from the customer client and are cached long under
        /// "GetEmailAddressesAsync"; only UpdateEmailAddressesAsync clears that entry here.
        /// </summary>
        public async Task<Model<EmailAddressesData>> GetEmailAddressesAsync()
        {
            var response = new Model<EmailAddressesData>();
            try
            {
                response.Result = await FetchAndCache(
                    () => _client.Customer().GetEmailAddressesAsync(GetRequestBase()),
                    _policyRetry3XAndLog,
                    CacheDurationLong,
                    "GetEmailAddressesAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<EmailAddressesData>(ex, "GetEmailAddressesAsync");
            }

            return response;
        }

        public async Task<Model<OrderResult>> UpdateEmailAddressesAsync(ChangeEmailType emailType, string email)
        {
            var response = new Model<OrderResult>();
            try
            {
                var requestBase = GetRequestBase();
                // emailType is assigned to the request's AddressType property; the new address
                // goes into EmailAddress.
                var emailChangeRequest = new EmailChangeRequest
                {
                    Ban = requestBase.Ban,
                    Service = requestBase.Service,
                    Ben = requestBase.Ben,
                    ServiceType = requestBase.ServiceType,
                    AddressType = emailType,
                    EmailAddress = email
                };

                response.Result = await Fetch(
                   () => _client.Customer().UpdateEmailAddressesAsync(emailChangeRequest),
                   _policyRetry3XAndLog,
                   "UpdateEmailAddressesAsync");
                InvalidateCache("GetEmailAddressesAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OrderResult>(ex, "UpdateEmailAddressesAsync");
            }

            return response;
        }

        /// <summary>
        /// The logged-in user's profile is cached long under "GetProfileDataAsync";
        /// UpdateProfileDataAsync, ResendVerificationEmail and UpdateEmail all clear this entry
        /// after they succeed.
        /// </summary>
        public async Task<Model<GetProfileDataResponse>> GetProfileDataAsync()
        {
            var response = new Model<GetProfileDataResponse>();
            try
            {
                response.Result = await FetchAndCache(
                    () => _client.UserAccount().GetProfileDataAsync(),
                    _policyRetry3XAndLog,
                    CacheDurationLong,
                    "GetProfileDataAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<GetProfileDataResponse>(ex, "GetProfileDataAsync");
            }

            return response;
        }

        public async Task<Model<string>> UpdateProfileDataAsync(string firstName, string lastName, string address, string postalCode, string postalAddress, string gender)
        {
            var response = new Model<string>();
            try
            {
                // The request carries only the six profile strings, none of the Ban, Ben, Service
                // or ServiceType fields used by the customer requests above.
                var profileDataRequest = new ProfileData
                {
                    Address = address,
                    FirstName = firstName,
                    LastName = lastName,
                    Gender = gender,
                    PostalAddress = postalAddress,
                    PostalCode = postalCode
                };

                // Invoke keeps no result, so Result stays null on success and only a failure
                // replaces the model.
                await Invoke(
                   () => _client.UserAccount().UpdateProfileDataAsync(profileDataRequest),
                   _policyRetry3XAndLog,
                   "UpdateProfileDataAsync");
                InvalidateCache("GetProfileDataAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, "UpdateProfileDataAsync");
            }

            return response;
        }

        /// <summary>
        /// Asks the server to send a verification code to the given username or MSISDN and returns
        /// the OneTimeVerificationResponse from Fetch.
        /// </summary>
        public async Task<Model<OneTimeVerificationResponse>> SendVerificationCodeForResetPasswrodAsync(string usernameOrMsisdn)
        {
            var response = new Model<OneTimeVerificationResponse>();
            try
            {
                response.Result = await Fetch(
                    () => _client.UserAccount().SendVerificationCodeForResetPasswrodAsync(new SendVerificationCodeForResetPasswordRequest
                    {
                        UsernameOrMsisdn = usernameOrMsisdn
                    }),
                    _policyRetry3XAndLog,
                    "SendVerificationCodeForResetPasswrodAsync");

                // When a limited token comes back, it is written to _client.Token, replacing the
                // token the client held before; ResetPasswordAsync uses this same _client
                // afterwards. Without a token, _client.Token is left unchanged.
                if (response?.Result.LimitedToken != null)
                {
                    _client.Token = response.Result.LimitedToken;
                }
            }
            catch (Exception ex)
            {
                response = HandleExceptions<OneTimeVerificationResponse>(ex, "SendVerificationCodeForResetPasswrodAsync");
            }

            return response;
        }

        /// <summary>
        /// Result starts as true and is replaced only when Invoke throws, so true means the reset
        /// call completed. verificationCodeId is sent as SmsVerificationId next to the SMS code.
        /// </summary>
        public async Task<Model<bool>> ResetPasswordAsync(string password, string verificationCode, long verificationCodeId)
        {
            var response = new Model<bool> { Result = true };
            try
            {
                await Invoke(
                   () => _client.UserAccount().ResetPasswordAsync(new ResetPasswordRequest
                   {
                       NewPassword = password,
                       SmsCode = verificationCode,
                       SmsVerificationId = verificationCodeId
                   }),
                   _policyRetry3XAndLog,
                   "ResetPasswordAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<bool>(ex, "ResetPasswordAsync");
            }

            return response;
        }

        /// <summary>
        /// Deletes the logged-in user's account after the server checked the password. Result is
        /// true only when the call completes; a wrong password comes back as the server's error
        /// code (WrongUsernamePassword).
        /// </summary>
        public async Task<Model<bool>> DeleteUserAsync(string password)
        {
            var response = new Model<bool> { Result = true };
            try
            {
                // nameof(DeleteUserAsync) yields "DeleteUserAsync", the same label the other
                // methods spell out as literals, and it follows the method if the method is
                // renamed.
                await Invoke(
                    () => _client.UserAccount().DeleteUserAsync(new DeleteAccountRequest
                    {
                        Password = password
                    }),
                    _policyRetry3XAndLog,
                    nameof(DeleteUserAsync));
            }
            catch (Exception exception)
            {
                response = HandleExceptions<bool>(exception, nameof(DeleteUserAsync));
            }

            return response;
        }

        /// <summary>
        /// Asks the server to resend the verification email, then drops the cached profile so the
        /// next GetProfileDataAsync reads it fresh.
        /// </summary>
        public async Task<Model<string>> ResendVerificationEmail()
        {
            var response = new Model<string>();
            try
            {
                await Invoke(
                    () => _client.UserAccount().ResendVerificationEmailAsync(),
                    _policyRetry3XAndLog,
                    "ResendVerificationEmail");
                InvalidateCache("GetProfileDataAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, "ResendVerificationEmail");
            }

            return response;
        }

        /// <summary>
        /// Changes the account email through the user-account client; it clears
        /// "GetProfileDataAsync" but not "GetEmailAddressesAsync", which caches the list read
        /// through the customer client.
        /// </summary>
        public async Task<Model<string>> UpdateEmail(string email)
        {
            var response = new Model<string>();
            try
            {
                var request = new UpdateEmailRequest { Email = email };
                await Invoke(
                   () => _client.UserAccount().UpdateEmail(request),
                   _policyRetry3XAndLog,
                   "UpdateEmail");
                InvalidateCache("GetProfileDataAsync");
            }
            catch (Exception ex)
            {
                response = HandleExceptions<string>(ex, "UpdateEmail");
            }

            return response;
        }
    }
}
