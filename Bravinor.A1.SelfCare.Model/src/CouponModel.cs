/*
 * Carries a single coupon string and nothing else.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class CouponModel
    {
        public string Coupon { get; set; }
    }
}
