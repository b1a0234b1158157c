/*
 * Option activation request that adds a PromotionCode to the inherited OfferId and string codes.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class ActivateOptionDiscountRequest : ActivateOptionRequest
    {
        public string PromotionCode { get; set; }
    }
}
