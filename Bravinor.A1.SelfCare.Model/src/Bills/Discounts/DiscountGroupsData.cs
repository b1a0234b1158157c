using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Bills.Discounts
{
    /// <summary>
    /// Discount group data model
    /// </summary>
    public class DiscountGroupsData
    {
        /// <summary>
        /// List of discount groups
        /// </summary>
        public IList<DiscountGroup> DiscountGroups { get; set; }
    }
}
