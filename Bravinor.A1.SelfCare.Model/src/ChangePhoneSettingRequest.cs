/*
 * Pairs one phone setting with the common request fields and keeps the string codes used when
 * changing phone settings.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class ChangePhoneSettingRequest
    {
        /// <summary>
        /// Reads through to PhoneSetting.Id, so reading it while PhoneSetting is null throws a
        /// NullReferenceException.
        /// </summary>
        public string Id { get { return PhoneSetting.Id; } }

        public PhoneSettingsBaseRequest PhoneSetting { get; set; }

        public RequestBase Request { get; set; }

        /// <summary>
        /// These two values equal ValidationErrorCodes.ExactLengthError and NotNullError, so both
        /// names produce the same codes.
        /// </summary>
        public const string ModelStateExactLengthError = "exact_length_error";
        public const string ModelStateNotNullError = "notnull_error";
        public const string ModelStateVoiceMailPhoneNumberNotEmptyError = "Voice_Mail_PhoneNumber_NotEmpty";
        public const string ModelStatePhoneNumberInvalidError = "PhoneNumber_invalid";
        public const string NotNumber = "notnumber_error";
        public const string PhoneSettingNotFound = "PhoneSettingNotFound";
        public const string MaxAmountExceeded = "MaxAmountExceeded";
        public const string InvalidBillType = "InvalidBillType";
        public const string Commercials090BlockingId = "O186";
        public const string CallBlockingId = "O202";
        public const string RoamingDataBlocking = "O184";
    }
}
