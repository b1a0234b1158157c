using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Bills
{
    /// <summary>
    /// The subscriber's bills, from GET Bills.
    /// </summary>
    public class BillModel
    {
        /// <summary>
        /// The bills, one entry each.
        /// </summary>
        public List<Payment> BillInfos { get; set; }

        /// <summary>
        /// Requested itemised specifications.
        /// </summary>
        public List<SpecReqInfo> SpecRequests { get; set; }

        /// <summary>
        /// A payment delay may be requested.
        /// </summary>
        public bool PaymentDelay { get; set; }
    }
}
