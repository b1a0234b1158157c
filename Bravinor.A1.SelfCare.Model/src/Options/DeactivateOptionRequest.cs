/*
 * Requests deactivation of a product by ProductId and declares its own string code constants,
 * several holding the same values as those on ActivateOptionRequest.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class DeactivateOptionRequest : RequestBase
    {
        public const string ProductNotFound = "ProductNotFound";
        public const string ServiceNotFound = "ServiceNotFound";
        public const string ProductNotActive = "ProductNotActive";
        public const string OrderValidationError = "OrderValidationError";
        /// <summary>
        /// Holds OrderDuplicatedError, not the constant's name.
        /// </summary>
        public const string OrderDuplicated = "OrderDuplicatedError";
        public const string OrderInProgress = "OrderInProgress";
        public const string MissingUserContactMobileNumber = "MissingUserContactMobileNumber";

        public string ProductId { get; set; }

        /// <summary>
        /// Appends ProductId to the base text, e.g. base text B gives "B, ProductId: 7".
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, ProductId: {ProductId}";
        }
    }
}
