/*
 * Response for the open usage overview: per-service usage rows, the filter that produced them, a
 * total amount, and flags for limits and incomplete data. PaginateAndOrderMsisdnDataList sorts the
 * rows by the filter's key and direction and, unless all items are requested, cuts them down to
 * one page. Amounts are formatted as sl-SI text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
 
namespace Bravinor.A1.SelfCare.Model.UsageOverview
{
    public class OpenUsageOverviewResponse : ErrorModel
    {
        /// <summary>
        /// Created once per type. sl-SI N2 uses a dot for thousands and a comma for decimals, so
        /// 1234.5 becomes "1.234,50".
        /// </summary>
        private static readonly CultureInfo DefaultCultureInfo = CultureInfo.GetCultureInfo("sl-SI");

        public bool MsisdnLimitExceded { get; set; }

        public List<SupremeAdminUsageData> Usages { get; set; }

        public bool NotAllDataAvailable { get; set; }

        public GetOpenUsageOverviewRequest Filter { get; set; }

        public double TotalAmount { get; set; }

        public string TotalAmountFormated => Number(TotalAmount);

        /// <summary>
        /// Returns early on a null or empty list. Otherwise Filter must be set, and once
        /// SetPageCount has run, Filter.Page must hold a value, since it is read with .Value.
        /// </summary>
        public void PaginateAndOrderMsisdnDataList(int pageSize)
        {
            if (Usages == null || !Usages.Any())
            {
                return;
            }

            OrderMsisdnList();

            // Ordering still happens before this check, so a full list comes back sorted but
            // unpaged.
            if (Filter.ShowAllItems)
            {
                return;
            }

            // The page size passed in replaces whatever the filter held, before the page count is
            // computed from the sorted rows.
            Filter.PageSize = pageSize;
            Filter.SetPageCount(Usages);

            // Page is 1-based. With page 2 and a page size of 10, rows 10 to 19 of the ordered
            // list are kept, and a page past the end leaves an empty list.
            Usages = Usages.Skip((Filter.Page.Value - 1) * Filter.PageSize.Value).Take(Filter.PageSize.Value)
                .ToList();
        }

        /// <summary>
        /// An unknown OrderBy value leaves the list in its existing order. Any SortOrder other than
        /// exactly "asc" sorts descending.
        /// </summary>
        private void OrderMsisdnList()
        {
            switch (Filter.OrderBy)
            {
                case "amount":
                    Usages = string.Equals("asc", Filter.SortOrder)
                        ? Usages.OrderBy(x => x.TotalAmount).ToList()
                        : Usages.OrderByDescending(x => x.TotalAmount).ToList();
                    break;
                case "service":
                    Usages = string.Equals("asc", Filter.SortOrder)
                        ? Usages.OrderBy(x => x.Service).ToList()
                        : Usages.OrderByDescending(x => x.Service).ToList();
                    break;
                case "bindingExpirationDays":
                    Usages = string.Equals("asc", Filter.SortOrder)
                        ? Usages.OrderBy(x => x.BindingExpirationDays).ToList()
                        : Usages.OrderByDescending(x => x.BindingExpirationDays).ToList();
                    break;
                case "bindingType":
                    Usages = string.Equals("asc", Filter.SortOrder)
                        ? Usages.OrderBy(x => x.BindingType).ToList()
                        : Usages.OrderByDescending(x => x.BindingType).ToList();
                    break;
            }
        }

        /// <summary>
        /// The formatted number is followed by a newline character.
        /// </summary>
        private static string Number(double value)
        {
            return value.ToString("N2", DefaultCultureInfo) + "\n";
        }
    }
}
