/*
 * Benefit request by discount group names; the list starts as null.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Bills.Discounts
{

    public class DiscountBenefitRequest : RequestBase
    {
        public List<string> DiscountGroupNames { get; set; }
    }
}
