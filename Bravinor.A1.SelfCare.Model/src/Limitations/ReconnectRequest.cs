using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// Body of POST Limitations/Reconnect: the setting to reconnect and the unpaid invoices the
    /// customer confirms as paid.
    /// </summary>
    public class ReconnectRequest
    {
        /// <summary>
        /// The subscriber.
        /// </summary>
        public RequestBase Request { get; set; }

        /// <summary>
        /// Invoices confirmed as paid.
        /// </summary>
        public IList<UnconfirmedPaymentBase> UnconfirmedPayments { get; set; }

        /// <summary>
        /// The reconnect setting (Id, Activated).
        /// </summary>
        public PhoneSettingsBaseRequest PhoneSetting { get; set; }
    }
}
