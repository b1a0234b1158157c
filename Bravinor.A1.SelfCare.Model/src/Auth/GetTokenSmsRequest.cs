/*
 * Token request by an SMS code that belongs to an earlier SMS verification id.
 */
using Newtonsoft.Json;
using Bravinor.A1.SelfCare.Model;

namespace Bravinor.A1.SelfCare.Model.Auth
{
    public class GetTokenSmsRequest
    {
        public const string NotEmptyError = "notempty_error";
       
        #region Properties

        public long SmsVerificationId { get; set; }

        public string SmsCode { get; set; }

        #endregion

        #region Operations
        public override string ToString()
        {
            // The code itself prints as ###, so only the verification id appears.
            return string.Format("SmsVerificationId: {0}, SmsCode:###", SmsVerificationId);
        }
        #endregion
    }
}
