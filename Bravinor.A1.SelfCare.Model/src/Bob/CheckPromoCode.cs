/*
 * Promo code check result: promotion id and text.
 */
using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class CheckPromoCode
    {
        public string PromotionId { get; set; }

        public string PromotionText { get; set; }
    }
}
