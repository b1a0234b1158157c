/*
 * Defines the column keys accepted for sorting payments, and a filter that adds sort column,
 * direction and flags to the inherited paging data.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    /// <summary>
    /// The values are lower-case and must match exactly in the payment sorting switch.
    /// </summary>
    public class MobileUsageOrderBy
    {
        public const string DateTime = "dateTime";
        public const string Status = "status";
        public const string Description = "description";
        public const string Amount = "amount";
        public const string OriginalAmount = "originalAmount";
        public const string ExchangeFee = "exchangeFee"; 
    }

    public class MobileFilter : Paging
    {
        /// <summary>
        /// By default the newest entries come first.
        /// </summary>
        public MobileFilter()
        {
            OrderBy = MobileUsageOrderBy.DateTime;
            SortOrder = "desc";
        }

        public string OrderBy { get; set; }
        public string SortOrder { get; set; }
        public bool ShowAllItems { get; set; }
        public bool ForCurrentBillingCycle { get; set; }

        private int page;

        /// <summary>
        /// Adds the sort settings and billing-cycle flag to the base class text.
        /// </summary>
        public override string ToString()
        {            
            return string.Format("{0}, OrderBy: {1}, SortOrder: {2}, ForCurrentBillingCycle: {3}", base.ToString(), OrderBy, SortOrder, ForCurrentBillingCycle);
        }
    }
}
