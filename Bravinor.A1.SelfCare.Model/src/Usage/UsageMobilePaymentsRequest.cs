/*
 * Carries a payment list request: inherited service and account identifiers plus sort,
 * billing-cycle and paging settings. It also gives a one-line text summary of the request.
 */
using System.Linq;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class UsageMobilePaymentsRequest : RequestBase
    {
        public string OrderBy { get; set; }
        public string SortOrder { get; set; }
        public bool ForCurrentBillingCycle { get; set; }

        public int Page { get; set; }
        public int PageSize { get; set; }
        public int TotalPages { get; set; }
        public bool ShowAllItems { get; set; }

        /// <summary>
        /// A null OrderBy or SortOrder is shown as the word null so that it can be told apart from
        /// an empty string; every other field prints as its own value.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Service: {0}, ServiceType: {1}, Ban: {2}, Ben: {3}, OrderBy: {4}, SortOrder: {5}, ForCurrentBillingCycle: {6}, Page: {7}, PageSize: {8}, TotalPages: {9}, ShowAllItems={10}",
                this.Service, 
            this.ServiceType, 
            this.Ban, 
            this.Ben, 
            this.OrderBy == null ? "null" : this.OrderBy, 
            this.SortOrder == null ? "null" : this.SortOrder, 
            this.ForCurrentBillingCycle, 
            this.Page, 
            this.PageSize,
            this.TotalPages,
            this.ShowAllItems);
        }
    }
}
