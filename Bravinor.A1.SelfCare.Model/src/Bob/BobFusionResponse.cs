/*
 * Result of a fusion eligibility check: an eligible flag, a reason code with its text, a warning
 * flag and the Ban and Ben values.
 */
namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class BobFusionResponse
    {
        /// <summary>
        /// Error code strings kept as const, so their values are compiled into any code that uses
        /// them.
        /// </summary>
        public const string FusionMsisdnNotExist = "FusionMsisdnNotExist";
        public const string FusionMsisdnNotActive = "FusionMsisdnNotActive";
        public const string FusionOnlyForSubscribers = "FusionOnlyForSubscribers";
        public const string FusionDataNotMatch = "FusionDataNotMatch";
        public const string FusionCustomerDataNotAvailable = "FusionCustomerDataNotAvailable";

        public bool IsEligible { get; set; }
        public string ReasonCode { get; set; }
        public string Reason { get; set; }
        public bool IsWarning { get; set; }
        public string Ban { get; set; }
        public string Ben { get; set; }

    }
}
