/*
 * SEPA deactivation request confirmed by an SMS verification id and code, built on RequestBase.
 */
namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class DeactivateSepaRequest : RequestBase
    {

        /// <summary>
        /// The same error codes and texts as ChangeSepaRequest except NotEmpty, so both requests'
        /// errors can be handled alike.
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

        #region Properties
        public long SmsVerificationId { get; set; }

        public string SmsCode { get; set; }
        #endregion

        #region Operations
        /// <summary>
        /// Appends the verification id and SMS code to the base request's text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, SmsVerificationId: {1}, SmsCode: {2}",
                    base.ToString(), SmsVerificationId, SmsCode);
        }
        #endregion
    }
}
