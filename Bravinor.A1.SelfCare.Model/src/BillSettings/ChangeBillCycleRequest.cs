/*
 * Billing cycle change request built on RequestBase. Its error codes cover validation, duplicate
 * or in-progress orders and an unknown cycle id; OrderDuplicated holds the text
 * "OrderDuplicatedError", not its own name.
 */
using System.Xml.Serialization;

namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class ChangeBillCycleRequest : RequestBase
    {
        public const string OrderValidationError = "OrderValidationError";
        public const string OrderDuplicated = "OrderDuplicatedError";
        public const string OrderInProgress = "OrderInProgress";

        public const string InvalidBillingCycleId = "InvalidBillingCycleId";

        #region Properties

        public string BillingCycleId { get; set; }
        #endregion

        #region Operations

        /// <summary>
        /// Appends the cycle id to the base request's text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, BillingCycleId: {1}", base.ToString(), BillingCycleId);
        }
        #endregion
    }
}
