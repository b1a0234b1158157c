/*
 * Central string codes for validation failures: generic rules, plus field-specific codes for
 * MSISDN, line username, fixed number, TV id, cloud username, PUK, tax number, options and
 * password strength.
 */
namespace Bravinor.A1.SelfCare.Model
{
    // Validation error codes should be as conscise as possible since they're the keys of the resource dictionaries, 
    // which means that their size has to be reasonable:
    // https://msdn.microsoft.com/en-us/library/windows/apps/xaml/Hh758320.aspx?f=255&MSPPError=-2147217396#size_of_resource_keys
    public class ValidationErrorCodes
    {
        /// <summary>
        /// Several values are shared with other types: NotEmptyError, LengthError, ExactLengthError
        /// and NotNullError recur in request classes, and OptionInactive equals
        /// ProtektPlusNotEnabled in the VPN requests.
        /// </summary>
        public const string LengthError = "length_error";
        public const string ExactLengthError = "exact_length_error";
        public const string PredicateError = "predicate_error";
        public const string NotNullError = "notnull_error";
        public const string NotEmptyError = "notempty_error";
        public const string InvalidCharacters = "InvalidCharacters";
        public const string NotMin = "notMin_error";
        public const string EmailError = "email_error";

        /// <summary>
        /// Field-specific codes follow a field_rule pattern but mix letter cases, as in
        /// LineUsername_InvalidChars, so copy each value exactly.
        /// </summary>
        public const string MsisdnLength = "msisdn_length";
        public const string MsisdnNotStartWith386 = "msisdn_386";
        public const string MsisdnNotNumber = "msisdn_notnumber";

        public const string LineUsernameLength = "lineusername_length";
        public const string LineUsernameInvalidCharacters = "LineUsername_InvalidChars";

        public const string FsisdnLength = "fsisdn_length";
        public const string FsisdnNotNumber = "fsisdn_notnumber";

        public const string TvIdLength = "tvid_length";
        public const string TvIdInvalidStartWith = "tvid_InvalidStartWith";
        public const string TvIdInvalidCharacters = "tvid_InvalidChars";

        public const string CloudUsernameLength = "cloudusername_length";
        public const string CloudUsernameInvalidCharacters = "cloudusername_InvalidChars";
        public const string CloudUsernameInvalidStartWith = "cloudUsername_InvalidStartWith";

        public const string PukLength = "puk_length";
        public const string PukNotNumber = "puk_notnumber";

        public const string TaxNumberNotValid = "tax_notvalid";
        public const string OptionInactive = "option_inactive";

        /// <summary>
        /// Changing any value here changes the key it stands for, so every other constant with the
        /// same value must change along with it.
        /// </summary>
        public const string AtlestOneUpercaseLetter = "atleast_one_upercase_letter";
        public const string AtleastOneNumber = "atleast_one_number";
        public const string AtleastOneSpecialCharacter = "atleast_one_specialCharacter";
    }
}
