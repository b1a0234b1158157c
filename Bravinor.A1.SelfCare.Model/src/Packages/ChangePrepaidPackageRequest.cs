/*
 * Prepaid package change request: derives from PrepaidRequestBase, carries only the target Id and
 * declares a subset of the postpaid codes, without the network capacity or contact ones.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Packages
{
    public class ChangePrepaidPackageRequest : PrepaidRequestBase
    {
        public const string PackageNotFound = "PackageNotFound";
        public const string PackageAlreadyActive = "PackageAlreadyActive";
        public const string OrderValidationError = "OrderValidationError";
        public const string OrderDuplicated = "OrderDuplicatedError";
        public const string OrderInProgress = "OrderInProgress";

        public string Id { get; set; }

        /// <summary>
        /// Appends Id to the base text.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, Id: {Id}";
        }
    }
}
