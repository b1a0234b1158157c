/*
 * Benefit results grouped per member; BenefitMembers starts as an empty list.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Bills.Discounts
{
    public class DiscountBenefitResponse
    {
        // Udelezenci
        public List<DiscountBenefitMember> BenefitMembers { get; set; } = new List<DiscountBenefitMember>();
    }
}
