/*
 * Discounts and other benefits for one member service. Both lists start empty, so items can be
 * added without a null check.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Bravinor.A1.SelfCare.Model.Bills.Discounts
{
    public class DiscountBenefitMember
    {
        // Oznaka storitve
        public string MemberService { get; set; }

        // Popusti
        public List<DiscountBenefit> Discounts { get; set; } = new List<DiscountBenefit>();

        // Ostali popusti
        public List<OtherBenefit> OtherBenefits { get; set;  } = new List<OtherBenefit>();
    }
}
