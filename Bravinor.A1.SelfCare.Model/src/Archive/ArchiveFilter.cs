/*
 * Holds the date range, sort and paging settings used to filter an order-history archive, and
 * builds on Paging. A new filter starts on page 1, sorted by date with the newest entries first.
 * ArchiveModel reads these settings to order its list and cut out one page.
 */
using Bravinor.A1.SelfCare.Model;
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace Bravinor.A1.SelfCare.Model.Archive
{
    public class ArchiveOrderBy
    {
        /// <summary>
        /// ArchiveModel's switch compares these values exactly against OrderBy. They are the same
        /// as the JSON names of the OrderHistoryModel fields.
        /// </summary>
        public const string Date = "dateTime";
        public const string Status = "status";
        public const string ChangeType = "changeType";
        public const string Details = "details";
    }

    public class ArchiveFilter : Paging
    {
        public const string CannotView = "CannotView"; // When a user tries to filter for other user's msisdns not belonging to him
        
        #region Properties
        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public string OrderBy { get; set; }

        public string SortOrder { get; set; }

        public bool ShowAllItems { get; set; }

        public string Service { get; set; }

        public SubscriberServiceType SubscriberServiceType { get; set; }

        public string BanNumber { get; set; }

        public string BenNumber { get; set; }

        public string CalledNumber { get; set; }
        #endregion

        #region Constructors

        public ArchiveFilter()
        {
            // SortOrder "desc" gives newest first because ArchiveModel sorts descending for any
            // value other than "asc".
            Page = 1;
            OrderBy = ArchiveOrderBy.Date;
            SortOrder = "desc";
        }

        #endregion

        #region Overrides
        public override string ToString()
        {
            return string.Format("{0}, FromDate: {1}, ToDate: {2}, OrderBy: {3}, SortOrder: {4}", base.ToString(), FromDate,
                ToDate, OrderBy, SortOrder);
        }

        #endregion
    }
}
