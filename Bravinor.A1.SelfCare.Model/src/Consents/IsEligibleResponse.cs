/*
 * Whether consents apply and whether the user may view, edit or be asked for them; view and edit
 * each carry a code and plain and localized disclaimers.
 */
namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class IsEligibleResponse
    {
        /// <summary>
        /// String codes whose values match their names.
        /// </summary>
        public const string ViewEditForbiden = "ViewEditForbiden";
        public const string ViewEditSubscriberOnly = "ViewEditSubscriberOnly";

        public bool IsApplicable { get; set; }

        public bool CanViewConsents { get; set; }
        public string CanViewConsentsCode { get; set; }
        public string CanViewConsentsDisclaimer { get; set; }
        public string CanViewConsentsDisclaimerLocalized { get; set; }

        public bool CanEditConsents { get; set; }
        public string CanEditConsentsCode { get; set; }
        public string CanEditConsentsDisclaimer { get; set; }
        public string CanEditConsentsDisclaimerLocalized { get; set; }

        public bool AskForConsents { get; set; }
    }
}
