/*
 * Consent status: last update date, channel and customer status strings, whether ordering is
 * allowed and a validation message.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class ConsentStatus
    {
        public DateTime? ConsentLastUpdateDate { get; set; }
        public string ChannelConsentStatus { get; set; }
        public string CustomerConsentStatus { get; set; }
        public bool OrderAllowed { get; set; }
        public string OrderValidationMessage { get; set; }
    }
}
