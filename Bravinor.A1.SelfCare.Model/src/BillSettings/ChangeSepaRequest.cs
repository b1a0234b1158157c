/*
 * SEPA change request carrying an IBAN, plus the SMS verification id and code that confirm it.
 */
namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class ChangeSepaRequest : RequestBase
    {
        /// <summary>
        /// Error codes cover a change that is not allowed, order state, SMS verification failures
        /// and field checks. NotEmpty uses the same "notempty_error" text as the token requests.
        /// </summary>
        public const string NotAllowed = "NotAllowed";
        public const string OrderValidationError = "OrderValidationError";
        public const string OrderDuplicated = "OrderDuplicatedError";
        public const string OrderInProgress = "OrderInProgress";

        public const string   SmsVerificationNotFound= "SmsVerificationNotFound";
        public const  string  MsisdnForbiden= "MsisdnForbiden";
        public const  string  OperationForbiden= "OperationForbiden";
        public const  string  SmsCodeExpired= "SmsCodeExpired";
        public const  string  WrongSmsVerificationCode= "WrongSmsVerificationCode";
        public const  string  OnlyNumbers= "OnlyNumbers";
        public const string   NotEmpty = "notempty_error";

        #region Properties
        public long SmsVerificationId { get; set; }

        public string SmsCode { get; set; }


        public string Iban { get; set; }
        #endregion

        #region Operations
        /// <summary>
        /// Appends the verification id, SMS code and IBAN to the base request's text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, SmsVerificationId: {1}, SmsCode: {2}, Iban: {3}",
                    base.ToString(), SmsVerificationId, SmsCode, Iban);
        }
        #endregion
    }
}
