/*
 * Requests an unmasked bill usage by bill id, carrying the one-time password id and the code
 * entered for it.
 */
namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class UnmaskedDetailedUsageReqeust : RequestBase
    {
        /// <summary>
        /// These are fixed outcome codes for this request.
        /// </summary>
        public const string MaxLookupsExceeded = "MaxLookupsExceeded";
        public const string CustomerNameDoesNotMatch = "CustomerNameDoesNotMatch";

        public long BillId { get; set; }
        
        public string OneTimePasswordVerificationCode { get; set; }
        
        public long OneTimePasswordId { get; set; }
    }
}
