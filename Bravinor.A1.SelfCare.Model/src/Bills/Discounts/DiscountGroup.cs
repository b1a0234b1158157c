using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Bills.Discounts
{
    /// <summary>
    /// Amount is nullable, so "no amount" differs from zero. GroupMembers is not initialized and
    /// may be null.
    /// </summary>
    public class DiscountGroup
    {
        /// <summary>
        /// Name of discount group
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Type of discount group
        /// </summary>
        public string GroupType { get; set; }

        /// <summary>
        /// Discount Amount
        /// </summary>
        public double? Amount { get; set; }

        /// <summary>
        /// Discount Group Members
        /// </summary>
        public IList<DiscountGroupMember> GroupMembers { get; set; }
    }
}
