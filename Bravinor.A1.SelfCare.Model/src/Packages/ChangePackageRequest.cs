/*
 * Requests a change to the package with the given Id, optionally with a ZpizCode and a
 * NetworkCapacityRequest, and declares string code constants for package, network capacity and
 * order outcomes.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Packages
{
    public class ChangePackageRequest : RequestBase
    {
        public const string PackageNotFound = "PackageNotFound";
        public const string PackageAlreadyActive = "PackageAlreadyActive";

        /// <summary>
        /// These values use underscores, e.g. NetworkCapacity_LTE_NotAvailable, unlike the other
        /// codes in this class.
        /// </summary>
        public const string NetworkCapacityNotNull = "NetworkCapacity_NotNull";
        public const string NetworkCapacityLteNotAvailable = "NetworkCapacity_LTE_NotAvailable";
        public const string NetworkCapacityTvNotAvailable = "NetworkCapacity_TV_NotAvailable";

        public const string OrderValidationError = "OrderValidationError";
        public const string OrderDuplicated = "OrderDuplicatedError";
        public const string OrderInProgress = "OrderInProgress";
        public const string MissingUserContactMobileNumber = "MissingUserContactMobileNumber";

        public string Id { get; set; }
        public string ZpizCode { get; set; }

        public NetworkCapacityRequest NetworkCapacity { get; set; }

        /// <summary>
        /// Appends Id and ZpizCode to the base text; NetworkCapacity is left out of it.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, Id: {Id}, ZpizCode: {ZpizCode}";
        }
    }
}
