/*
 * Paging state for list results: extends PagingRequest with page totals, sets PageSize to 8 by
 * default, and computes TotalPages from a list, either directly or after copying values from a
 * QueryBase.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model
{
    public class Paging : PagingRequest
    {
        public Paging()
        {
            PageSize = 8;
        }

        public int TotalPages { get; set; }

        public int TotalElementCount { get; set; }

        public bool ShowAllItems { get; set; }

        public bool ShowPaging
        {
            get
            {
                // True only when there is more than one page.
                return TotalPages > 1;
            }
        }

        public void SetPageCount<T>(IList<T> items)
        {
            // A null or empty list, or a null or zero PageSize, still counts as one page.
            if (items == null || items.Count == 0 || (PageSize ?? 0) == 0)
            {
                TotalPages = 1;
                return;
            }

            // Ceiling division: 17 items at PageSize 8 gives (17 + 7) / 8 = 3 pages.
            TotalPages = ((items.Count + PageSize.Value - 1) / PageSize.Value);
        }

        public void FromQueryBase<T>(QueryBase query, IList<T> items)
        {
            // Copies values only when the query sets both; otherwise Page, PageSize and TotalPages
            // keep their current values.
            if (query.Page.HasValue && query.PageSize.HasValue)
            {
                Page = query.Page.Value;
                PageSize = query.PageSize.Value;
                SetPageCount(items);
            }
        }

        public override string ToString()
        {
            return string.Format("Page: {0}, PageSize: {1}", Page, PageSize);
        }
    }
}
