/*
 * Promo code to check against a package.
 */
namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class CheckPromoCodeRequest
    {
        public string PromoCode { get; set; }
        public string PackageId { get; set; }

        public override string ToString()
        {
            // PackageId is not included in this log text.
            return string.Format("PromoCode:{0}", PromoCode);
        }
    }
}
