using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.Autocomplete;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Bravinor.A1.SelfCare.Model.Bills;
using Bravinor.A1.SelfCare.Model.Campaigns;
using Bravinor.A1.SelfCare.Model.Consents;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.Limitations;
using Bravinor.A1.SelfCare.Model.Options;
using Bravinor.A1.SelfCare.Model.Packages;
using Bravinor.A1.SelfCare.Model.PaymentOrders;
using Bravinor.A1.SelfCare.Model.Phone;
using Bravinor.A1.SelfCare.Model.Subscriptions;
using Bravinor.A1.SelfCare.Model.TopUps;
using Bravinor.A1.SelfCare.Model.Usage;
using Bravinor.A1.SelfCare.Model.UserAccount;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.VocSurvey;
using NORVARIO.SelfCare.App.Enums;
using LogEvent = Bravinor.A1.SelfCare.Model.Logs.LogEvent;

namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// The app's access to the self-care web API and the survey service, as the view models and
    /// pages call it. Every call answers with a Model that carries either the result or the error
    /// code and text to show. Implemented by SelfCareService.
    /// </summary>
    public interface ISelfCareService
    {
        /// <summary>
        /// Activates an option.
        /// </summary>
        Task<Model<OrderResult>> ActivateOptionAsync(OptionTypeEnum optionType, string optionId, RequestBase requestBase);

        /// <summary>
        /// Deactivates an option.
        /// </summary>
        Task<Model<OrderResult>> DeactivateOptionAsync(OptionTypeEnum optionType, string optionId);

        /// <summary>
        /// Deactivates an option.
        /// </summary>
        Task<Model<OrderResult>> DeactivateOptionAsync(OptionTypeEnum optionType, string optionId, RequestBase requestBase);

        /// <summary>
        /// Gets the subscriptions.
        /// </summary>
        Task<Model<List<Ban>>> GetSubscriptionsAsync();

        /// <summary>
        /// Gets the subscriber service type.
        /// </summary>
        Task<Model<GetSubscriberServiceTypeResponse>> GetSubscriberServiceTypeAsync(string service);

        /// <summary>
        /// Verifies the line username password.
        /// </summary>
        Task<Model<TokenResponse>> VerifyLineUsernamePasswordAsync(string username, string password);

        /// <summary>
        /// Verifies the username unique.
        /// </summary>
        Task<Model<bool>> VerifyUsernameUniqueAsync(string username);

        /// <summary>
        /// Verifies the subscriber service unique.
        /// </summary>
        Task<Model<bool>> VerifySubscriberServiceUniqueAsync(string service, Bravinor.A1.SelfCare.Model.SubscriberServiceType serviceType);

        /// <summary>
        /// Registers the user.
        /// </summary>
        Task<Model<bool>> RegisterUserAsync(string firstname, string lastname, string gender, string username, string password, string email, bool disable2fa);

        /// <summary>
        /// Sends an SMS verification code.
        /// </summary>
        Task<Model<OneTimeVerificationResponse>> SendSmsVerificationCodeAsync(string operation, string msisdn = null);

        /// <summary>
        /// Verifies the sms code.
        /// </summary>
        Task<Model<Bravinor.A1.SelfCare.Model.Auth.TokenResponse>> VerifySmsCodeAsync(string smsCode, long verificationId, bool overrideToken = true);

        /// <summary>
        /// Completes a login with the SMS code.
        /// </summary>
        Task<Model<Bravinor.A1.SelfCare.Model.Auth.TokenResponse>> LoginUserWithSmsAsync(string smsCode, long smsVerificationId);

        /// <summary>
        /// Logs in with the stored credentials (token API version 3) and builds XApp.UserProfile;
        /// with tokenExpiredMode a still-valid token is kept.
        /// </summary>
        Task<Model<Bravinor.A1.SelfCare.Model.Auth.GetTokenResponse>> LoginUserAsyncV3(bool tokenExpiredMode = false);

        /// <summary>
        /// Gets the postpaid package list.
        /// </summary>
        Task<Model<List<Bravinor.A1.SelfCare.Model.Packages.PackagePostpaidModel>>> GetPostpaidPackageListAsync();

        /// <summary>
        /// Gets the line username package list.
        /// </summary>
        Task<Model<List<Bravinor.A1.SelfCare.Model.Packages.PackagePostpaidLineUsernameModel>>> GetLineUsernamePackageListAsync();

        /// <summary>
        /// Gets the usage overview.
        /// </summary>
        Task<Model<List<QuickUsageModel>>> GetUsageOverviewAsync();

        /// <summary>
        /// Gets the usage overview in its GOU4 form.
        /// </summary>
        Task<Model<List<QuickUsageModel>>> GetUsageOverviewGou4Async();

        /// <summary>
        /// Gets the usage mobile payments.
        /// </summary>
        Task<Model<MobilePayments>> GetUsageMobilePaymentsAsync();

        /// <summary>
        /// Gets the mobile payments usage, extended form.
        /// </summary>
        Task<Model<MobilePayments>> GetUsageMobilePaymentsExAsync();

        /// <summary>
        /// Gets the customer profile.
        /// </summary>
        Task<Model<Bravinor.A1.SelfCare.Model.CustomerInformation.ProfileDataModel>> GetCustomerProfileAsync();

        /// <summary>
        /// Gets the customer profile for registration.
        /// </summary>
        Task<Model<Bravinor.A1.SelfCare.Model.CustomerInformation.BasicProfileDataModel>> GetCustomerProfileForRegistrationAsync(string msisdn, Bravinor.A1.SelfCare.Model.SubscriberServiceType serviceType);

        /// <summary>
        /// Gets the postpaid package plan.
        /// </summary>
        Task<Model<Bravinor.A1.SelfCare.Model.Packages.PackagePostpaidModel>> GetPostpaidPackagePlanAsync(string packageId, bool isActivated);

        /// <summary>
        /// Gets the line username package plan.
        /// </summary>
        Task<Model<Bravinor.A1.SelfCare.Model.Packages.PackagePostpaidLineUsernameModel>> GetLineUsernamePackagePlanAsync(string packageId, bool isActivated);

        /// <summary>
        /// Gets the postpaid plans configuration.
        /// </summary>
        Task<Model<List<Bravinor.A1.SelfCare.Model.App.PackageGroupConfiguration>>> GetPostpaidPlansConfigurationAsync();

        /// <summary>
        /// Gets the limitations mobile payment.
        /// </summary>
        Task<Model<MobilePaymentLimitation>> GetLimitationsMobilePaymentAsync();

        /// <summary>
        /// Gets the device.
        /// </summary>
        Task<Model<DeviceDataModel>> GetDeviceAsync();

        /// <summary>
        /// Gets the prepaid account status.
        /// </summary>
        Task<Model<PrepaidQuickUsage>> GetPrepaidAccountStatusAsync(string msisdn);

        /// <summary>
        /// Gets the postpaid plan migration fee.
        /// </summary>
        Task<Model<PackageMigrationFee>> GetPostpaidPlanMigrationFeeAsync(string packageId);

        /// <summary>
        /// Changes the package.
        /// </summary>
        Task<Model<OrderResult>> ChangePackage(string packageId, PackagePlan packagePlan);

        /// <summary>
        /// Gets the prepaid package list.
        /// </summary>
        Task<Model<List<PackagePrepaidModel>>> GetPrepaidPackageListAsync(string msisdn);

        /// <summary>
        /// Gets the device manufacturers.
        /// </summary>
        Task<Model<List<string>>> GetDeviceManufacturersAsync();

        /// <summary>
        /// Gets the device models.
        /// </summary>
        Task<Model<List<DeviceDataModel>>> GetDeviceModelsAsync(string manufacturer);

        /// <summary>
        /// Puts the device.
        /// </summary>
        Task<Model<string>> PutDeviceAsync(int deviceId);

        /// <summary>
        /// Verifies that the current token is still accepted.
        /// </summary>
        Task<Model<string>> VerifyToken();

        /// <summary>
        /// Changes the password.
        /// </summary>
        Task<Model<bool>> ChangePasswordAsync(string oldPassword, string newPassword);

        /// <summary>
        /// Gets the security settings.
        /// </summary>
        Task<Model<SecuritySettingsV2>> GetSecuritySettingsAsync();

        /// <summary>
        /// Updates the security settings.
        /// </summary>
        Task<Model<bool>> UpdateSecuritySettingsAsync(UpdateSecuritySettingsV2Request securitySettings);

        /// <summary>
        /// Gets the bills.
        /// </summary>
        Task<Model<BillModel>> GetBillsAsync();

        /// <summary>
        /// Requests a payment delay.
        /// </summary>
        Task<Model<bool>> PaymentDelayAsync();

        /// <summary>
        /// Gets the bill pdf.
        /// </summary>
        Task<Model<Stream>> GetBillPdfAsync(string id);

        /// <summary>
        /// Deactivates the tv option.
        /// </summary>
        Task<Model<OrderResult>> DeactivateTvOption();

        /// <summary>
        /// Activates the tv option.
        /// </summary>
        Task<Model<OrderResult>> ActivateTvOption();

        /// <summary>
        /// Deactivates the fix option.
        /// </summary>
        Task<Model<OrderResult>> DeactivateFixOption();

        /// <summary>
        /// Activates the fix option.
        /// </summary>
        Task<Model<OrderResult>> ActivateFixOption();

        /// <summary>
        /// Gets the detailed bill pdf.
        /// </summary>
        Task<Model<Stream>> GetDetailedBillPdfAsync(string id, string ban, string ben, string service, SubscriberServiceType serviceType);

        /// <summary>
        /// Gets the usage analysis.
        /// </summary>
        Task<Model<UsageAnalysisModel>> GetUsageAnalysisAsync();

        /// <summary>
        /// Gets the bill type.
        /// </summary>
        Task<Model<BillTypeModel>> GetBillTypeAsync();

        /// <summary>
        /// Gets the SEPA direct debit settings.
        /// </summary>
        Task<Model<SepaSettings>> GetSepaSettings();

        /// <summary>
        /// Changes the SEPA direct debit settings.
        /// </summary>
        Task<Model<OrderResult>> ChangeSepaAsync(SepaSettings settings, string smsCode, long verificationId, string actionType);

        /// <summary>
        /// Gets a SEPA document.
        /// </summary>
        Task<Model<Stream>> GetSepaDocumentAsync(string eId);

        /// <summary>
        /// Gets a document of a package change by its id.
        /// </summary>
        Task<Model<Stream>> GetPortalChangeDocumentAsync(string eId);

        /// <summary>
        /// Puts the bill type.
        /// </summary>
        Task<Model<OrderResult>> PutBillType(BillTypeModel billTypeModel);

        /// <summary>
        /// Gets the bill cycle.
        /// </summary>
        Task<Model<BillingCycleModel>> GetBillCycleAsync();

        /// <summary>
        /// Gets the bill itemized.
        /// </summary>
        Task<Model<BillItemizedModel>> GetBillItemizedAsync();

        /// <summary>
        /// Puts the bill itemized.
        /// </summary>
        Task<Model<OrderResult>> PutBillItemizedAsync(bool isItemized);

        /// <summary>
        /// Puts the bill cycle.
        /// </summary>
        Task<Model<OrderResult>> PutBillCycle(string billCycleId);

        /// <summary>
        /// Validates the IBAN and gets its BIC.
        /// </summary>
        Task<Model<BicResponse>> ValidateIbanAndGetBicAsync(string iban);

        /// <summary>
        /// Creates the payment order.
        /// </summary>
        Task<Model<PaymentOrderResponse>> CreatePaymentOrderAsync(string billId);

        /// <summary>
        /// Creates the top up order.
        /// </summary>
        Task<Model<PaymentOrderResponse>> CreateTopUpOrderAsync(double amount, string recipientNumber);

        /// <summary>
        /// Validates a top-up order before it is created.
        /// </summary>
        Task<Model<PaymentOrderResponse>> CreateTopUpOrderValidateAsync(double amount, string recipientNumber);

        /// <summary>
        /// Gets the top up history.
        /// </summary>
        Task<Model<TopUpsModel>> GetTopUpHistory();

        /// <summary>
        /// Posts the top ups transfer.
        /// </summary>
        Task<Model<OrderResultModel>> PostTopUpsTransferAsync(string phoneNumber, double amount, string message);

        /// <summary>
        /// Gets the combine and save.
        /// </summary>
        Task<Model<CombineAndSaveInformationResponse>> GetCombineAndSave();

        /// <summary>
        /// Posts the top ups bill pdf.
        /// </summary>
        Task<Model<Stream>> PostTopUpsBillPdfAsync(string city, string name, string street, string transactionId);

        /// <summary>
        /// Validates the top up transfer.
        /// </summary>
        Task<Model<OrderResultModel>> ValidateTopUpTransfer(string phoneNumber, double amount, string message);

        /// <summary>
        /// Gets the customer addresses.
        /// </summary>
        Task<Model<AddressData>> GetCustomerAddressesAsync();

        /// <summary>
        /// Updates the customer addresses.
        /// </summary>
        Task<Model<OrderResult>> UpdateCustomerAddressesAsync(ChangeAddressType addressType, string street, string houseNumber, string postCode, string post);

        /// <summary>
        /// Gets the email addresses.
        /// </summary>
        Task<Model<EmailAddressesData>> GetEmailAddressesAsync();

        /// <summary>
        /// Updates the email addresses.
        /// </summary>
        Task<Model<OrderResult>> UpdateEmailAddressesAsync(ChangeEmailType emailType, string email);

        /// <summary>
        /// Gets the profile data.
        /// </summary>
        Task<Model<GetProfileDataResponse>> GetProfileDataAsync();

        /// <summary>
        /// Updates the profile data.
        /// </summary>
        Task<Model<string>> UpdateProfileDataAsync(string firstName, string lastName, string address, string postalCode, string postalAddress, string gender);

        /// <summary>
        /// Sends the code for a password reset to the user's number or e-mail.
        /// </summary>
        Task<Model<OneTimeVerificationResponse>> SendVerificationCodeForResetPasswrodAsync(string usernameOrMsisdn);

        /// <summary>
        /// Resets the password.
        /// </summary>
        Task<Model<bool>> ResetPasswordAsync(string password, string verificationCode, long verificationCodeId);

        /// <summary>
        /// Resends the verification email.
        /// </summary>
        Task<Model<string>> ResendVerificationEmail();

        /// <summary>
        /// Updates the email.
        /// </summary>
        Task<Model<string>> UpdateEmail(string email);

        /// <summary>
        /// Gets the customer settings.
        /// </summary>
        Task<Model<UserSettings>> GetCustomerSettings(string key);

        /// <summary>
        /// Adds or updates a customer setting.
        /// </summary>
        Task<Model<string>> AddOrUpdateCustomerSettingAsync(string key, KeyValueTypeEnum keyType, object val);

        /// <summary>
        /// Reconnects the eligibility check.
        /// </summary>
        Task<Model<EligibilityCheck>> ReconnectEligibilityCheck();

        /// <summary>
        /// Reconnects the account.
        /// </summary>
        Task<Model<bool>> ReconnectAccount(string reconnectId, IList<UnconfirmedPaymentBase> unconfirmedPayments);

        /// <summary>
        /// Updates the place of birth.
        /// </summary>
        Task<Model<bool>> UpdatePlaceOfBirthAsync(string placeOfBirth);

        /// <summary>
        /// Gets the consents.
        /// </summary>
        Task<Model<ConsentList>> GetConsents();

        /// <summary>
        /// Saves the consents.
        /// </summary>
        Task<Model<bool>> SaveConsents(ConsentList consentList);

        /// <summary>
        /// Checks whether the user is eligible for the GDPR consents.
        /// </summary>
        Task<Model<IsEligibleResponse>> IsUserEligibleForGdpr();

        /// <summary>
        /// Saves the quick consents.
        /// </summary>
        Task<Model<bool>> SaveQuickConsentsAsync(bool acceptAll, IList<QuickConsentCheckBox> channels);

        /// <summary>
        /// Gets the quick consents.
        /// </summary>
        Task<Model<QuickConsent>> GetQuickConsentsAsync();

        /// <summary>
        /// Gets the registration type for service.
        /// </summary>
        Task<Model<RegistrationTypeForServiceResponse>> GetRegistrationTypeForService(string msisdn);

        /// <summary>
        /// Verifies the account for registration.
        /// </summary>
        Task<Model<AccountForRegistrationVerificationResponse>> VerifyAccountForRegistration(string msisdn);

        /// <summary>
        /// Verifies the puk code.
        /// </summary>
        Task<Model<TokenResponse>> VerifyPukCodeAsync(string pukCode, string msisdn);

        /// <summary>
        /// Suggests addresses that match the typed part.
        /// </summary>
        Task<Model<Addresses>> AddressSuggestionAsync(string addressPart);

        /// <summary>
        /// Gets the HBO GO code.
        /// </summary>
        Task<Model<HboModel>> GetHboGoCode();

        /// <summary>
        /// Gets the voc survey.
        /// </summary>
        Task<Model<VocSurvey>> GetVocSurvey();

        /// <summary>
        /// Puts the voc metadata.
        /// </summary>
        Task<Model<bool>> PutVocMetadata(Metadata metadata);

        /// <summary>
        /// Posts the voc survey.
        /// </summary>
        Task<Model<bool>> PostVocSurvey(Answers answers);

        /// <summary>
        /// Gets the discount.
        /// </summary>
        Task<Model<List<Bravinor.A1.SelfCare.Model.Options.OptionModel>>> GetDiscount();

        /// <summary>
        /// Gets the option details.
        /// </summary>
        Task<Model<List<OptionModel>>> GetOptionDetailsAsync(OptionTypeEnum optionType);

        /// <summary>
        /// Activates an option.
        /// </summary>
        Task<Model<OrderResult>> ActivateOptionAsync(OptionTypeEnum optionType, string optionId);

        /// <summary>
        /// Switches to the next server.
        /// </summary>
        void ToggleServerType();

        /// <summary>
        /// Drops the cached result stored under the key.
        /// </summary>
        void InvalidateCache(string cacheKey);

        /// <summary>
        /// Drops every cached result.
        /// </summary>
        void InvalidateAllCaches();

        /// <summary>
        /// Sends the queued log events.
        /// </summary>
        Task DispatchEventsAsync(ConcurrentQueue<LogEvent> events);

        /// <summary>
        /// Gets the app configuration.
        /// </summary>
        Task<Model<AppConfiguration>> GetAppConfigurationAsync();

        /// <summary>
        /// Activates the discount.
        /// </summary>
        Task<Model<OrderResult>> ActivateDiscount(string promotionCode, string offerId);

        /// <summary>
        /// Pauses the customer survey after the customer dismissed it.
        /// </summary>
        Task<Model<bool>> PauseVocSurvey();

        /// <summary>
        /// Deletes the user.
        /// </summary>
        Task<Model<bool>> DeleteUserAsync(string password);

        /// <summary>
        /// Gets the package change preview data.
        /// </summary>
        Task<Model<PortalChangeRequestModel>> GetPackageChangePreviewData(string packageId);

        /// <summary>
        /// Maps the device's push token to the user, with whether push notifications are off.
        /// </summary>
        Task<Model<string>> SetPushNotificationMappingAsync(string fcmToken, bool pushNotificationsDisabled);

        /// <summary>
        /// Records that the user tapped a campaign's push notification.
        /// </summary>
        Task<Model<string>> SetPushNotificationToClickedAsync(long campaignId);
    }
}
