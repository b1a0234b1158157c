/*
 * Holds the SMS verification id and code to check, prints itself without the code, and defines
 * string constants whose values equal their names.
 */
using System;

namespace Bravinor.A1.SelfCare.Model
{
    public class VerifyOneTimePasswordRequest
    {
        public long SmsVerificationId { get; set; }

        public string SmsCode { get; set; }

        /// <summary>
        /// Subscriber service is now checked in token.
        /// </summary>
        [Obsolete("Subscriber service is now checked in token.", true)]
        public string Msisdn { get; set; }

        public override string ToString()
        {
            // The code is replaced by ###, so an id of 42 prints "SmsVerificationId: 42, SmsCode:
            // ###".
            return string.Format("SmsVerificationId: {0}, SmsCode: ###", SmsVerificationId);
        }

        public const string SmsVerificationNotFound = "SmsVerificationNotFound";
        public const string MsisdnForbiden = "MsisdnForbiden";
        public const string OperationForbiden = "OperationForbiden";
        public const string SmsCodeExpired = "SmsCodeExpired";
        public const string WrongSmsVerificationCode = "WrongSmsVerificationCode";
        public const string OnlyNumbers = "OnlyNumbers";
        public const string OneTimePasswordUsed = "OneTimePasswordUsed";
        public const string NumberOfRetrysExceeded = "NumberOfRetrysExceeded";
    }
}
