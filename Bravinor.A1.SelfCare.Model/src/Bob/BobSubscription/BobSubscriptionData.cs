/*
 * Holds the state of a subscription order on top of the customer data it inherits: package and
 * option choices, linked document and email ids, consents, promotion details and number-transfer
 * details. Both constructors run Init, so the nested objects and the address flags start
 * populated. The copy constructor then overwrites only the personal fields it lists. ToString
 * flattens most of this into one log line, using the base ToString and each nested object's own
 * ToString.
 */
using System;
using Bravinor.A1.SelfCare.Model.Consents;

namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    public class BobSubscriptionData:BobCustomerData
    {
        public string Msisdn { get; set; }
        public string LoginCode { get; set; }
        public string PackageId { get; set; }
        public string PackageName { get; set; }
        public string PackageUrl { get; set; }
        public string PackageLongDescription { get; set; }
        public string PackageMonhtlyFee { get; set; }
        public string DataTransferSpeed { get; set; }
        public string DataTransferSpeedDesc { get; set; }
        public string ServicePrice { get; set; }
        public bool OptionData1GB { get; set; }
        public string OptionData1GBPrice { get; set; }
        public bool OptionLTE { get; set; }
        public string OptionLTEPrice { get; set; }
        public bool Option5G { get; set; }
        public string Option5GPrice { get; set; }
        public ContractServicesOnDemandData Services { get; set; }
        public ContractAttachmentsData Attachements { get; set; }
        public BillData Bill { get; set; }
        public bool SameBillAddress { get; set; }
        public bool SameDeliveryAddress { get; set; }
        public string ContractDocumentId { get; set; }
        public string ActivationCodeDocumentId { get; set; }
        public string MnpDocumentId { get; set; }
        public string FraudCheckEmailId { get; set; }
        public string ActivationEmailId { get; set; }
        public string ContractCopyDocumentId { get; set; }
        public string TermsDocumentId { get; set; }
        public string SpecialTermsDocumentId { get; set; }
        public string SpecialTermsDocumentMobileId { get; set; }
        public string TariffId { get; set; }
        public string ContractSummaryId { get; set; }
        public string ContractInformationId { get; set; }
        public string InitiatorType { get; set; }
        public string ProcessingCenterEmail { get; set; }
        public string SimSerialNumber { get; set; }
        public CustomerPassword Access { get; set; }
        public string PasswordCheck { get; set; }
        public NumberTransitionData Transition { get; set; }
        public bool NumberTransition { get; set; }
        public bool ReceiveProductAndServiceInfo { get; set; }

        public long? VerificationCodeId { get; set; }
        public string VerificationCode { get; set; }

        public string EventLogSessionId { get; set; }
        public DateTime EventLogStartTime { get; set; }

        /// <summary>
        /// Error codes are exposed as constants so callers compare against one spelling instead of
        /// repeating literals.
        /// </summary>
        public const string WrongSimNumber = "WrongSimNumber";
        public const string RegistrationFraudCheckFailed = "RegistrationFraudCheckFailedError";
        public const string RegistrationFailedFraud = "RegistrationFailedFraudError";
        public const string RegistrationFailed = "RegistrationFailedError";

        public bool ConsentsAcceptAllChannels { get; set; }
        public ConsentList ConsentList { get; set; }
        public string PromotionCode { get; set; }
        public string PromotionId { get; set; }
        public bool Promotion { get; set; }

        public string FusionMsisdn { get; set; }
        public string FusionBan { get; set; }
        public string FusionBen { get; set; }

        public string NotificationNumber { get; set; }

        public bool IsMobile { get; set; }

        /// <summary>
        /// Leaves the object with the defaults from Init and every other member at its type
        /// default.
        /// </summary>
        public BobSubscriptionData()
        {
            Init();
        }

        /// <summary>
        /// Init runs first so that the copied values below are not overwritten by its defaults.
        /// Male taken from data replaces the true default, even when it is null. A null data throws
        /// on the first member access.
        /// </summary>
        public BobSubscriptionData(BobCustomerData data)
        {
            Init();

            Male = data.Male;
            Birthday = data.Birthday;
            PhoneNumber = data.PhoneNumber;
            SetNameAndAddress(data);
            Email = data.Email;
            AlternativePhoneNumber = data.AlternativePhoneNumber;
            AlternativePhoneNumberPrefix = data.AlternativePhoneNumberPrefix;	
            TaxNumber = data.TaxNumber;
        }

        /// <summary>
        /// Each call replaces the nested objects with fresh instances, so calling it again discards
        /// their contents. Members not set here, such as PackageId, keep their values. Male and
        /// both address flags start true, so a new order reads as male with shared addresses until
        /// they are changed.
        /// </summary>
        public void Init()
        {
            Access = new CustomerPassword();
            Transition = new NumberTransitionData();
            Services = new ContractServicesOnDemandData();
            // The common e-service conditions flag and the terms-and-conditions flag start
            // accepted; other attachment members keep their defaults.
            Attachements = new ContractAttachmentsData { CommonEServiceConditions = true, TermsAndConditions = true };

            Bill = new BillData();
            // The copy constructor does not copy a delivery address, so this fresh instance is
            // what a copied order starts with.
            DeliveryAddress = new BobSubscriptionAddressData();
            Male = true;
            SameDeliveryAddress = true;
            SameBillAddress = true;
            InitiatorType = string.Empty;
            ProcessingCenterEmail = string.Empty;
            PromotionCode = string.Empty;
            FusionMsisdn = string.Empty;
        }

        public override string ToString()
        {
            // Placeholder text shown when Male is null, for example after copying a customer whose
            // sex was not set.
            var sex = "Ni izbran";

            if (Male != null)
            {
                sex = Male.Value ? "male" : "female";
            }

            // Null string members print as empty text in the interpolation, and nested objects are
            // rendered through their own ToString.
            return $"PackageId: {PackageId}, Sex: {sex}, Birthday: {Birthday}, Msisdn: {PhoneNumber}, Customer: [{base.ToString()}], DeliveryAddress: [{DeliveryAddress}]," +
                   $" Bill: [{Bill}], Email: {Email}, AltPhone: {AlternativePhoneNumber}, VAT: {TaxNumber}," +
                   $" Access: [{Access}], Product info: {(ReceiveProductAndServiceInfo ? "yes" : "no")}Attachments: [{Attachements}], Services: [{Services}], ContractDocumentId: {ContractDocumentId}," +
                   $" ActivationCodeDocumentId: {ActivationCodeDocumentId}, MnpDocumentId: {MnpDocumentId}, InitiatorType: {InitiatorType},"
                   + $" ProcessingCenterEmail: {ProcessingCenterEmail}, ConsentsAcceptAllChannels: {ConsentsAcceptAllChannels}, PromotionCode: {PromotionCode}, FusionMsisdn:{FusionMsisdn}";
        }
    }
}
