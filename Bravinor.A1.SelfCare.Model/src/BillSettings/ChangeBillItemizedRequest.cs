/*
 * Request to turn itemized billing on or off, with error codes for validation, duplicate and
 * in-progress orders.
 */
using System.Xml.Serialization;

namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class ChangeBillItemizedRequest : RequestBase
    {
        public const string OrderValidationError = "OrderValidationError";
        public const string OrderDuplicated = "OrderDuplicatedError";
        public const string OrderInProgress = "OrderInProgress";

        #region Properties
        public bool IsBillItemized { get; set; }
        #endregion

        #region Operations
        /// <summary>
        /// Appends the requested flag to the base request's text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, IsBillItemized: {1}", base.ToString(), IsBillItemized);
        }
        #endregion
    }
}
