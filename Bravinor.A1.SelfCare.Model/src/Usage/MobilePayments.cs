/*
 * Holds a list of payments with a MobileFilter and can reorder and page that list in place.
 * PaginateAndOrderMoneta first sorts by the filter's column and direction. Unless all items are
 * requested, it then stores the page size on the filter, lets the filter compute the page count
 * and replaces Payments with the requested page.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class MobilePayments
    {
        /// <summary>
        /// Filter starts with the MobileFilter defaults, newest date first; Payments stays null
        /// until assigned, and a null list is left untouched.
        /// </summary>
        public MobilePayments()
        {
            Filter = new MobileFilter();
        }

        public string ClientAction { get; set; }
        public int BillingCycle { get; set; }
        public double TotalAmount { get; set; }
        public string TotalAmountFormated { get; set; }
        public MobileFilter Filter { get; set; } 
        public IList<Payment> Payments { get; set; }
        public bool HasAbroadBills { get; set; }
        
        public void PaginateAndOrderMoneta(int pageSize)
        {
            if (this.Payments == null)
                return;

            // Sorting happens before slicing, so each page is cut from the ordered list.
            OrderPaymanets();

            if (Filter.ShowAllItems == true)
                return;

            // Unlike the call list paging, this slice is taken even when there is only one page.
            // With Page 2 and size 5 it skips 5 and keeps up to 5; a Page past the end gives an
            // empty list.
            Filter.PageSize = pageSize;
            Filter.SetPageCount<Payment>(this.Payments);
            this.Payments = this.Payments.Skip((int)(Filter.Page - 1) * Filter.PageSize.Value).Take((int)Filter.PageSize).ToList();
        }

        /// <summary>
        /// OrderBy is compared only with the lower-case MobileUsageOrderBy constants, so "Amount"
        /// with a capital matches nothing. An unmatched or null OrderBy leaves the order unchanged,
        /// and only "asc" sorts ascending.
        /// </summary>
        private void OrderPaymanets()
        {
            switch (this.Filter.OrderBy)
            {
                case MobileUsageOrderBy.Amount:
                    this.Payments = (string.Equals("asc", Filter.SortOrder) ? this.Payments.OrderBy(x => x.Amount).ToList() : this.Payments.OrderByDescending(x => x.Amount).ToList());
                    break;
                case MobileUsageOrderBy.DateTime:
                    this.Payments = (string.Equals("asc", Filter.SortOrder) ? this.Payments.OrderBy(x => x.CreatedDateTime).ToList() : this.Payments.OrderByDescending(x => x.CreatedDateTime).ToList());
                    break;
                case MobileUsageOrderBy.Description:
                    this.Payments = (string.Equals("asc", Filter.SortOrder) ? this.Payments.OrderBy(x => x.Description).ToList() : this.Payments.OrderByDescending(x => x.Description).ToList());
                    break;
                case MobileUsageOrderBy.Status:
                    this.Payments = (string.Equals("asc", Filter.SortOrder) ? this.Payments.OrderBy(x => x.Status).ToList() : this.Payments.OrderByDescending(x => x.Status).ToList());
                    break;
                case MobileUsageOrderBy.OriginalAmount:
                    // A payment without ExchangeInfo sorts as if its value were 0, so it falls
                    // among real zero values and does not throw.
                    this.Payments = (string.Equals("asc", Filter.SortOrder) ? this.Payments.OrderBy(x => x.ExchangeInfo != null ? x.ExchangeInfo.OriginalAmount : 0).ToList() : this.Payments.OrderByDescending(x => x.ExchangeInfo != null ? x.ExchangeInfo.OriginalAmount : 0).ToList());
                    break;
                case MobileUsageOrderBy.ExchangeFee:
                    this.Payments = (string.Equals("asc", Filter.SortOrder) ? this.Payments.OrderBy(x => x.ExchangeInfo != null ? x.ExchangeInfo.ExchangeFee : 0).ToList() : this.Payments.OrderByDescending(x => x.ExchangeInfo != null ? x.ExchangeInfo.ExchangeFee :0).ToList());
                    break;
            }
        }
    }
}
