/*
 * Voucher top-up request built on RequestBase, carrying the recipient number and the voucher
 * HiddenCode. It holds voucher error codes with their description texts and general validation
 * codes. ToString masks the end of the code.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.TopUps
{
    public class TopUpVoucherRequest : RequestBase {
        public const string VoucherChargingCodeIncorrectDescription = "Vnesena številka z A1 vrednotnice je napačna.";
        public const string VoucherChargingNotPermittedDescription = "Polnjenje s to vrednotnico ni dovoljeno.";
        public const string VoucherChargingAlreadyUsedDescription = "Vrednotnica je že bila uporabljena.";
        public const string VoucherChargingCardInvalidDescription = "Vrednotnica ni veljavna.";
        public const string VoucherChargingFailedDescription = "Polnjenje ni bilo uspešno. Stanje na vašem računu je prenizko ali pa račun ni več aktiven.";


        /// <summary>
        /// Same code values as TopUpVoucherAnonymousRequest, so a match on the value gives the same
        /// result for both.
        /// </summary>
        public const string VoucherChargingCodeIncorrect = "VoucherChargingCodeIncorrect";
        public const string VoucherChargingNotPermitted = "VoucherChargingNotPermitted";
        public const string VoucherChargingAlreadyUsed = "VoucherChargingAlreadyUsed";
        public const string VoucherChargingCardInvalid = "VoucherChargingCardInvalid";
        public const string VoucherChargingFailed = "VoucherChargingFailed";

        /// <summary>
        /// General validation codes shared in value with the other top-up requests.
        /// </summary>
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
        /// Gets or sets the hidden voucher code.
        /// </summary>
        /// <value>
        /// The hidden voucher code.
        /// </value>
        public string HiddenCode { get; set; }

        public override string ToString() {
            // A null code, or one of three characters or fewer, is shown only as "***".
            string loggedHiddenCode = "***";

            if (HiddenCode != null && HiddenCode.Length > 3) {
                // Drops the last three characters and adds the mask; for example "987654" logs as
                // "987***".
                loggedHiddenCode = $"{HiddenCode.Substring(0, HiddenCode.Length - 3)}***";
            }

            // Puts the RequestBase text first, then the recipient and the masked code.
            return $"{base.ToString()} RecipientPhoneNumber:{RecipientPhoneNumber}, HiddenCode: {loggedHiddenCode}";
        }
    }
}
