/*
 * Holds a list of call records with a filter and runs two steps on them after loading.
 * SetCallsMinAndMaxDate fills an empty date range on the filter with day offsets from today, taken
 * from the records. PaginateAndOrderCalls sorts the list by the filter's column and direction,
 * then replaces it with the requested page. Both read and write the shared DetailedUsageFilter,
 * and paging overwrites Usage. Setting the range after paging therefore sees only the current
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class DetailedUsageModel
    {
        private string callsMinDate = string.Empty;
        private string callsMaxDate = string.Empty;

        /// <summary>
        /// The constructor gives a non-null filter and an empty description but leaves Usage null;
        /// both methods below do nothing when Usage is null.
        /// </summary>
        public DetailedUsageModel()
        {
            TotalAmountDescription = string.Empty;
            DetailedUsageFilter = new DetailedUsageFilter();
        }

        public DetailedUsageFilter DetailedUsageFilter { get; set; }
        public bool IsPrepaid { get; set; }
        public string TotalAmountDescription { get; set; }
        public IList<UsageInfo> Usage { get; set; }
        public string CallsMinDate { get { return callsMinDate; } }
        public string CallsMaxDate { get { return callsMaxDate; } }

        /// <summary>
        /// Runs only when neither MinDate nor MaxDate is set and there is at least one record, so a
        /// range already chosen is never overwritten. Offsets are whole days relative to today: an
        /// earliest call 12 days ago gives MinDate -12.
        /// </summary>
        public void SetCallsMinAndMaxDate(bool disableFilterForPrepaid = false)
        {
            if (!DetailedUsageFilter.MinDate.HasValue && !DetailedUsageFilter.MaxDate.HasValue && this.Usage != null && this.Usage.Count > 0)
            {
                //find and set minimal date, maximal date
                DateTime minDate = this.Usage.Min(x => x.Date);
                DateTime maxDate = this.Usage.Max(x => x.Date);

                // disableFilterForPrepaid == true => not considering IsPrepaid when setting MinDate.
                if (!IsPrepaid | disableFilterForPrepaid)
                {
                    // Only the date part is used, so the time of the earliest call does not change
                    // the offset.
                    DetailedUsageFilter.MinDate = (minDate.Date - DateTime.Today).Days;
                }
                else
                {
                    // For prepaid lines, unless disableFilterForPrepaid is passed, the lower bound
                    // comes from the filter's FromDate instead of the records; FromDate must then
                    // have a value or .Value throws.
                    DetailedUsageFilter.MinDate = (this.DetailedUsageFilter.FromDate.Value - DateTime.Today).Days;
                }

                // If unbilled is selected MaxDate = 0 (today)
                DetailedUsageFilter.MaxDate = this.DetailedUsageFilter.IsUnbilledSelected ? 0 : (maxDate.Date - DateTime.Today).Days;
            }
        }

        /// <summary>
        /// Sorting comes first so that a page is cut from the fully ordered list, not from the load
        /// order.
        /// </summary>
        public void PaginateAndOrderCalls(int pageSize)
        {
            if (this.Usage == null)
                return;

            OrderCalls();

            // With ShowAllItems the whole sorted list is kept and no paging fields are touched.
            if (DetailedUsageFilter.ShowAllItems == true)
                return;


            DetailedUsageFilter.PageSize = pageSize;

            // The TotalPages checked next is read from the filter after this call, using the full
            // list and the page size just set.
            DetailedUsageFilter.SetPageCount<UsageInfo>(this.Usage);

            // One page or none leaves the list as is. Otherwise Page counts from 1: Page 3 with
            // size 10 skips 20 records and keeps the next 10.
            if (DetailedUsageFilter.TotalPages > 1)
            {
                this.Usage = this.Usage.Skip((int)(DetailedUsageFilter.Page - 1) * DetailedUsageFilter.PageSize.Value).Take((int)DetailedUsageFilter.PageSize).ToList();
            }
        }

        /// <summary>
        /// OrderBy is matched case-sensitively, and each column accepts two spellings, such as
        /// "Number" or "calledMsisdn". Only the exact text "asc" sorts ascending; any other
        /// SortOrder, null included, sorts descending. Each match replaces Usage with a new list,
        /// and records with equal keys keep their earlier relative order because LINQ ordering is
        /// stable.
        /// </summary>
        private void OrderCalls()
        {
            switch (this.DetailedUsageFilter.OrderBy)
            {
                case "Amount":
                case "amount":
                    this.Usage = (string.Equals("asc", DetailedUsageFilter.SortOrder) ? this.Usage.OrderBy(x => x.Amount).ToList() : this.Usage.OrderByDescending(x => x.Amount).ToList());
                    break;
                case "StatusAfterCall":
                case "amountLeft":
                    this.Usage = (string.Equals("asc", DetailedUsageFilter.SortOrder) ? this.Usage.OrderBy(x => x.StatusAfterCall).ToList() : this.Usage.OrderByDescending(x => x.StatusAfterCall).ToList());
                    break;
                case "Direction":
                case "direction":
                    this.Usage = (string.Equals("asc", DetailedUsageFilter.SortOrder) ? this.Usage.OrderBy(x => x.Direction).ToList() : this.Usage.OrderByDescending(x => x.Direction).ToList());
                    break;
                case "CallType":
                case "callType":
                    this.Usage = (string.Equals("asc", DetailedUsageFilter.SortOrder) ? this.Usage.OrderBy(x => x.CallType).ToList() : this.Usage.OrderByDescending(x => x.CallType).ToList());
                    break;
                case "Number":
                case "calledMsisdn":
                    this.Usage = (string.Equals("asc", DetailedUsageFilter.SortOrder) ? this.Usage.OrderBy(x => x.Number).ToList() : this.Usage.OrderByDescending(x => x.Number).ToList());
                    break;
                case "dateTime":
                case "Date":
                    this.Usage = (string.Equals("asc", DetailedUsageFilter.SortOrder) ? this.Usage.OrderBy(x => x.Date).ToList() : this.Usage.OrderByDescending(x => x.Date).ToList());
                    break;
                case "Description":
                case "description":
                    this.Usage = (string.Equals("asc", DetailedUsageFilter.SortOrder) ? this.Usage.OrderBy(x => x.Description).ToList() : this.Usage.OrderByDescending(x => x.Description).ToList());
                    break;
                case "duration":
                case "Duration":
                    this.Usage = (string.Equals("asc", DetailedUsageFilter.SortOrder) ? this.Usage.OrderBy(x => x.Duration).ToList() : this.Usage.OrderByDescending(x => x.Duration).ToList());
                    break;
                case "Operator":
                case "operator":
                    this.Usage = (string.Equals("asc", DetailedUsageFilter.SortOrder) ? this.Usage.OrderBy(x => x.Operator).ToList() : this.Usage.OrderByDescending(x => x.Operator).ToList());
                    break;
                // An unknown or null OrderBy leaves the list in its current order.
                default:
                    break;
            }
        }
    }
}
