namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class VerifyPukCodeRequest
    {
        /// <summary>
        /// Gets or sets PUK code for verification
        /// </summary>
        public string PukCode { get; set; }

        /// <summary>
        /// Gets or sets msisdn for which user wants to register username
        /// </summary>
        public string Msisdn { get; set; }

        /// <summary>
        /// The PUK code is masked; the msisdn is logged in full.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Msisdn: {0}, PukCode: ###", this.Msisdn);
        }

        /// <summary>
        /// The value differs from the name and equals the code ResetPasswordRequest uses, so
        /// clients cannot tell these apart by value.
        /// </summary>
        public const string PukCodeNotFound = "SmsVerificationNotFound";
        public const string MsisdnForbidden = "MsisdnForbiden";
        public const string WrongPukCode = "WrongPukCode";
        public const string ServiceNotFound = "ServiceNotFound";
        public const string NonObratraDomain = "NonObratraDomain";
    }
}
