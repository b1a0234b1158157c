/*
 * Request to top up RecipientPhoneNumber by Amount, with free AdditionalText. It also holds
 * user-facing description texts in the local language, the error codes for each outcome, and
 * general validation codes. Codes and texts pair by name.
 */
namespace Bravinor.A1.SelfCare.Model.TopUps {
    public class TopUpTransferRequest : RequestBase {
        /// <summary>
        /// Description texts for the codes below; when you add an outcome, add its text here under
        /// the same name with a Description suffix.
        /// </summary>
        public const string PhoneNumberNotActiveDescription = "Telefonska številka s katero želite napolniti račun ni aktivna.";
        public const string PhoneNumberNotPrepaidDescription = "Telefonska številka, ki jo želite napolniti, ni predplačniška.";
        public const string ExceededMaxTopUpsPerDayDescription = "Storitev POLNI je možno uporabljati trikrat dnevno. Zaradi presežka dnevne omejitve se vaša zadnja zahteva ni izvršila. Sredstva niso bila prenesena.";
        /// <summary>
        /// Contains a {0} slot, so it must go through string.Format with one argument before
        /// display; shown raw, the braces appear.
        /// </summary>
        public const string ExceededMonthlyLimitDescription = "Polnjenje ni bilo uspešno! Presegli ste {0} EUR kot dnevno/mesečno vrednost za polnitev! Dodatne informacije 000 00 00 00 ali www.operator.example.";
        public const string PolniBlockedDescription = "Polnjenje ni bilo uspešno. Storitev Polni je za vašo telefonsko številko onemogočena.";
        public const string NotEnoughDebitDescription = "Na vašem predplačniškem računu ni dovolj sredstev.";
        public const string InitAndTargetNumberAreSameDescription = "Telefonska številka, ki jo želite napolniti je enaka telefonski številki iz katere polnite.";
        public const string PolniFailedDescription = "Polnjenje ni bilo uspesno! Preverite telefonsko stevilko uporabnika, na katero ste zeleli polniti. Dodatne informacije 000 00 00 00 ali www.operator.example";
        public const string TopupFailedDescription =
          "Polnjenje ni bilo uspešno! Stanje na vašem računu je prenizko ali pa račun ni več aktiven.";


        /// <summary>
        /// Some values differ from their constant names, such as PolniFailed holding
        /// InvalidReceiverState; any comparison against these matches the string value, not the
        /// name.
        /// </summary>
        public const string PhoneNumberNotActive = "PhoneNumberNotActive";
        public const string PhoneNumberNotPrepaid = "PhoneNumberNotPrepaid";
        public const string ExceededMaxTopUpsPerDay = "ExceededMaxTopUpsPerDay";
        public const string ExceededMonthlyLimit = "ExceededMonthlyLimit";
        public const string PolniBlocked = "PolniBlocked";
        public const string NotEnoughDebit = "NotEnoughDebit";
        public const string InitAndTargetNumberAreSame = "OMInvalidRequest"; // do not change to InitAndTargetNumberAreSame
        public const string PolniFailed = "InvalidReceiverState";
        public const string TopupFailed = "InvalidSenderState";
        /// <summary>
        /// Has no Description constant in this class.
        /// </summary>
        public const string RecipientAndInitiatorMustNotBeSame = "RecipAndInitMustNotBeSame";

        /// <summary>
        /// General validation codes; NotEmpty, LengthError and the Order codes have the same values
        /// as in the voucher requests.
        /// </summary>
        public const string GreaterThanOrEqual = "greaterthanorequal_error";
        public const string LessThanOrEqual = "lessthanorequal_error";
        public const string NotEmpty = "notempty_error";
        public const string LengthError = "length_error";
        public const string OrderValidationError = "OrderValidationError";
        public const string OrderDuplicated = "OrderDuplicatedError";
        public const string OrderInProgress = "OrderInProgress";

        /// <summary>
        /// Gets or sets the recipient phone number.
        /// </summary>
        /// <value>
        /// The recipient phone number.
        /// </value>
        public string RecipientPhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        public double Amount { get; set; }

        /// <summary>
        /// Free text that ToString logs in full.
        /// </summary>
        public string AdditionalText { get; set; }

        public override string ToString()
        {
            // Logs the recipient, amount and text after the base request text with a space between
            // them; string.Format writes Amount in the current culture's number format.
            return string.Format("{0} RecipientPhoneNumber:{1}, Amount:{2}, AdditionalText: {3}", base.ToString(), RecipientPhoneNumber, Amount, AdditionalText);
        }
    }
}
