/*
 * Orders a top-up of Amount to RecipientPhoneNumber, with a web-view callback flag and a BackUrl,
 * and declares its string codes. It does not derive from RequestBase, so ToString prints only this
 * class's fields.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.PaymentOrders
{
    public class TopUpPaymentOrderRequest
    {

        public const string AmountLimitExceeded = "AmountLimitExceeded";
        public const string PhoneNumberNotPrepaid = "PhoneNumberNotPrepaid";

        /// <summary>
        /// These four values are lowercase with an _error suffix, unlike the other codes in this
        /// class.
        /// </summary>
        public const string GreaterThanOrEqual = "greaterthanorequal_error";
        public const string LessThanOrEqual = "lessthanorequal_error";
        public const string NotEmpty = "notempty_error";
        public const string LengthError = "length_error";

        public const string OrderValidationError = "OrderValidationError";
        public const string OrderDuplicated = "OrderDuplicatedError";
        public const string OrderInProgress = "OrderInProgress";

        public string RecipientPhoneNumber { get; set; }
        public double Amount { get; set; }

        public bool UseWebViewCallback { get; set; }

        /// <summary>
        /// BackUrl is not included in this text.
        /// </summary>
        public override string ToString()
        {
            return $"RecipientPhoneNumber: {RecipientPhoneNumber}, Amount: {Amount}, UseWebViewCallback: {UseWebViewCallback}";
        }

        public string BackUrl { get; set; }
    }
}
