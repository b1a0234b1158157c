/*
 * Sorts a list of order-history entries by the column and direction set in an ArchiveFilter. It
 * then cuts out one page, unless the filter asks for every item. PaginateAndOrderArchive stores
 * the filter first, because OrderListOfArchive reads it and must run after that.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravinor.A1.SelfCare.Model.Archive
{
    public class ArchiveModel
    {
        #region Properties
        public IList<OrderHistoryModel> ArchiveData { get; set; }

        public ArchiveFilter Filter { get; set; }
        #endregion Properties

        #region Operations

        /// <summary>
        /// Slicing happens only when TotalPages, as left by the filter's SetPageCount, is greater
        /// than 1. At that point Page and PageSize must both hold values, since .Value on an empty
        /// nullable throws. Example: Page 3 with PageSize 10 skips 20 entries and keeps the next
        /// 10.
        /// </summary>
        public void PaginateAndOrderArchive(ArchiveFilter filter, int? pageSize)
        {
            Filter = filter;

            // With no data the filter is still stored, but nothing is sorted or paged.
            if (ArchiveData == null) return;

            OrderListOfArchive();

            if (Filter.ShowAllItems) return;

            Filter.PageSize = pageSize;
            Filter.SetPageCount(ArchiveData);

            if (Filter.TotalPages > 1)
            {
                ArchiveData = ArchiveData.Skip((Filter.Page.Value - 1) * Filter.PageSize.Value)
                    .Take(Filter.PageSize.Value)
                    .ToList();
            }
        }

        private void OrderListOfArchive()
        {
            // Only the exact, case-sensitive string "asc" sorts ascending. Null, "ASC" or any
            // other value sorts descending. An OrderBy that matches no case leaves the list in the
            // order it arrived.
            switch (Filter.OrderBy)
            {
                case ArchiveOrderBy.ChangeType:
                {
                    ArchiveData = "asc".Equals(Filter.SortOrder)
                        ? ArchiveData.OrderBy(x => x.ChangeType).ToList()
                        : ArchiveData.OrderByDescending(x => x.ChangeType).ToList();
                        break;
                }
                case ArchiveOrderBy.Date:
                {
                    ArchiveData = "asc".Equals(Filter.SortOrder)
                        ? ArchiveData.OrderBy(x => x.DateTime).ToList()
                        : ArchiveData.OrderByDescending(x => x.DateTime).ToList();
                        break;
                }
                case ArchiveOrderBy.Details:
                {
                    ArchiveData = "asc".Equals(Filter.SortOrder)
                        ? ArchiveData.OrderBy(x => x.Details).ToList()
                        : ArchiveData.OrderByDescending(x => x.Details).ToList();
                        break;
                }
                case ArchiveOrderBy.Status:
                {
                    ArchiveData = "asc".Equals(Filter.SortOrder)
                        ? ArchiveData.OrderBy(x => x.Status).ToList()
                        : ArchiveData.OrderByDescending(x => x.Status).ToList();
                        break;
                }
            }
        }        

        #endregion Operations
    }
}
