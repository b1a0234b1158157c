/*
 * Requests activation of an option by OfferId, with the shared RequestBase fields, and declares
 * string code constants for the outcomes named by each constant.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class ActivateOptionRequest : RequestBase
    {
        public const string OfferNotFound = "OfferNotFound";
        public const string OrderValidationError = "OrderValidationError";
        /// <summary>
        /// The value differs from the name: OrderDuplicated holds OrderDuplicatedError, so compare
        /// against the value, not the constant's name.
        /// </summary>
        public const string OrderDuplicated = "OrderDuplicatedError";
        public const string OrderInProgress = "OrderInProgress";
        public const string ProductAlreadyActive = "ProductAlreadyActive";
        public const string PromotionNotFound = "PromotionNotFound";
        public const string PromotionCodeNotFound = "PromotionCodeNotFound";
        public const string ServiceNotFound = "ServiceNotFound";
        public const string MissingUserContactMobileNumber = "MissingUserContactMobileNumber";

        public string OfferId { get; set; }

        /// <summary>
        /// Appends OfferId to the base text, so a base text B with OfferId 42 gives "B, OfferId:
        /// 42".
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, OfferId: {OfferId}";
        }
    }
}
