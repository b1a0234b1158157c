using Newtonsoft.Json;

namespace Bravinor.A1.SelfCare.Model.Bills.Discounts
{
    /// <summary>
    /// Nothing here ties HasDiscount to Amount, which may be null. For a non-mobile member with ban
    /// 123 and ben 4, MemberService reads 123-4.
    /// </summary>
    public class DiscountGroupMember
    {
        /// <summary>
        /// Whether Discount Group Member have discount or not
        /// </summary>
        public bool HasDiscount { get; set; }

        /// <summary>
        /// Discount Amount for a given member
        /// </summary>
        public double? Amount { get; set; }

        /// <summary>
        /// Service type for a member that owns the discount on the given service
        /// SubscriberServiceType contains PostPaid/PostPaidFixed/Ipko/PaypPaid values
        /// </summary>
        public SubscriberServiceType MemberServiceType { get; set; }

        /// <summary>
        /// id for a member that owns the discount on the given service
        /// format of member service depends on MemberServiceType param
        /// for member with prepaid service, this should be serial number
        /// otherwise it should ban/ben number where non-mobile members should have ban/ben number in this format 'ban'-'ben'
        /// </summary>
        public string MemberService { get; set; }

        /// <summary>
        /// Priceplan type for a member that owns the discount on the given service
        /// </summary>
        public string PriceplanType { get; set; }
    }
}
