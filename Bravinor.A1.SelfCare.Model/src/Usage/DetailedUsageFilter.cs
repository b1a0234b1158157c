/*
 * Defines the sort keys and filter state for a paged listing of detailed usage records.
 * DetailedUsageOrderBy holds public sort key strings, plus internal variants that only code in
 * this assembly can reference. DetailedUsageFilter extends Paging. Its constructor starts every
 * new filter on the "Date" key in "desc" order. SetDefaultFilterValues resets the call-type
 * selection to the all-call-types marker. ToString formats a subset of the fields for logging.
 */
using System;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class DetailedUsageOrderBy
    {
        /// <summary>
        /// Public sort keys. Several constant names differ from their string values: for example,
        /// AmountLeft is "StatusAfterCall" and CalledMsisdn is "Number". Anything that compares
        /// sort input must use the values, not the names.
        /// </summary>
        public const string DateTime = "Date";
        public const string CallDirection = "Direction";
        public const string CalledMsisdn = "Number";
        public const string CallType = "CallType";
        public const string Description = "Description";
        public const string Operator = "Operator";
        public const string Duration = "Duration";
        public const string Amount = "Amount";
        public const string AmountLeft = "StatusAfterCall";

        /// <summary>
        /// Internal counterparts of the keys above, written in lowercase camel case. Each is a
        /// separate constant, so changing a public key does not change its internal partner.
        /// </summary>
        internal const string DateTimeOld = "dateTime";
        internal const string CallDirectionOld = "direction";
        internal const string CalledMsisdnOld = "calledMsisdn";
        internal const string CallTypeOld = "callType";
        internal const string DescriptionOld = "description";
        internal const string OperatorOld = "operator";
        internal const string DurationOld = "duration";
        internal const string AmountOld = "amount";
        internal const string AmountLeftOld = "amountLeft";
    }
    public class DetailedUsageFilter : Paging
    {
        public DetailedUsageFilter()
        {
            // A caller that sets nothing still gets a defined order: the "Date" key, descending.
            this.OrderBy = DetailedUsageOrderBy.DateTime;
            this.SortOrder = "desc";
        }

        /// <summary>
        /// Marker strings compared against the filter's values. AllCallTypes is what
        /// SetDefaultFilterValues puts into CallTypes.
        /// </summary>
        public const string CannotView = "CannotView";
        public const string AllCallTypes = "Vse storitve";
        public const string AllDirections = "Vse smeri";

        public string OrderBy { get; set; }

        public string SortOrder { get; set; }

        public bool ShowAllItems { get; set; }

        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public SubscriberType SubscriberType { get; set; }

        public bool IsUnbilledSelected
        {
            get
            {
                // Read-only and derived. It is true only when SubscriberType equals
                // PostpaidUnbilled, and it changes whenever SubscriberType is reassigned.
                return this.SubscriberType == SubscriberType.PostpaidUnbilled;
            }
        }

        public IList<string> CallTypes { get; set; }

        public string CallType { get; set; }

        public string Service { get; set; }

        public SubscriberServiceType SubscriberServiceType { get; set; }

        public string BanNumber { get; set; }

        public string BenNumber { get; set; }

        public string CalledNumber { get; set; }

        public int? MinDate { get; set; }

        public int? MaxDate { get; set; }

        public IList<string> FsisdnNumbers { get; set; }

        public string FsisdnNumber { get; set; }

        public void SetDefaultFilterValues(bool isPrepaid)
        {
            // Assigns a new one-item list rather than adding to the existing one, so any call
            // types selected earlier are discarded.
            this.CallTypes = new List<string> { AllCallTypes };
        }

        public override string ToString()
        {
            // The log text covers nine fields and leaves out paging, ShowAllItems, BanNumber,
            // BenNumber, CallTypes and the Fsisdn values. Null dates format as empty text.
            return string.Format("OrderBy: {0}, SortOrder: {1}, FromDate: {2}, ToDate: {3}, SubscriberType: {4}, CallType: {5}, CalledNumber: {6}, Service:{7}, SubscriberServiceType{8}", this.OrderBy, this.SortOrder, this.FromDate, this.ToDate, this.SubscriberType, this.CallType, this.CalledNumber, this.Service, this.SubscriberServiceType);
        }
    }
}
