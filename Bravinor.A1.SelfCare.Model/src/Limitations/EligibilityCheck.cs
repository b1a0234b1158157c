using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// Whether a disconnected line can be reconnected, from GET Limitations/Reconnect;
    /// IsChangePossible tells whether it can.
    /// </summary>
    [PhoneSettingsType(PhoneSettingsType.EligibilityCheck)]
    public class EligibilityCheck : PhoneSettingsBaseModel
    {
        /// <summary>
        /// Unpaid invoices whose payment the customer may confirm.
        /// </summary>
        public IList<UnconfirmedPayment> UnconfirmedPayments { get; set; }
    }
}
