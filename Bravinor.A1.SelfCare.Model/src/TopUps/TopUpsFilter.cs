/*
 * Paging filter for top-up lists by service, service type and an optional date range, with a sort
 * field, a sort direction and a show-all flag.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.TopUps {
    public class TopUpsFilter : Paging {
        /// <summary>
        /// Defaults to newest first: sorted by RechargingDate in "desc" order until a caller
        /// changes it.
        /// </summary>
        public TopUpsFilter() {
            OrderBy = TopUps.TopUpsOrderBy.RechargingDate;
            SortOrder = "desc";
        }

        public string Service { get; set; }

        public SubscriberServiceType ServiceType { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public string OrderBy { get; set; }

        public string SortOrder { get; set; }

        public bool ShowAllItems { get; set; }
    }
}
