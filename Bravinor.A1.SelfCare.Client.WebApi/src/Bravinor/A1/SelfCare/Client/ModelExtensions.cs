/*
 * Builds a URL query string from a DetailedUsageFilter by appending name=value pairs in a fixed
 * order to a per-thread field, skipping any value that is null or empty. ToQueryString resets the
 * field, calls AttachQS once per property (and once per item for CallTypes), then returns the
 * accumulated text.
 */
using Bravinor.A1.SelfCare.Model.Usage;
using System;
using System.Globalization;

namespace Bravinor.A1.SelfCare.Client
{
    public static class ModelExtensions
    {
        /// <summary>
        /// Per-thread static buffer reset on each call, so concurrent calls on different threads
        /// keep their output separate.
        /// </summary>
        [ThreadStatic]
        private static string queryString = string.Empty;

        public static string ToQueryString(this DetailedUsageFilter request)
        {
            // Without this reset, a second call on the same thread would append to the previous
            // result. The field initializer also runs on only one thread, so other threads start
            // with null.
            queryString = string.Empty;

            AttachQS("Service", request.Service);
            AttachQS("SubscriberServiceType", request.SubscriberServiceType.ToString());
            AttachQS("BanNumber", request.BanNumber);
            AttachQS("BenNumber", request.BenNumber);
            AttachQS("OrderBy", request.OrderBy);
            AttachQS("SortOrder", request.SortOrder);
            // Fixed ISO-like format without zone in the invariant culture, e.g. 2024-03-05T14:30:00;
            // MinDate and MaxDate below use culture-dependent ToString instead.
            AttachQS("FromDate", request.FromDate?.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) ?? String.Empty);
            AttachQS("ToDate", request.ToDate?.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) ?? String.Empty);
            AttachQS("SubscriberType", request.SubscriberType.ToString());

            if (request.CallTypes != null)
            {
                // Each item becomes its own pair under the same key, so ["SMS","Voice"] gives
                // CallTypes=SMS&CallTypes=Voice; null or empty items are dropped.
                foreach (var item in request.CallTypes)
                {
                    AttachQS("CallTypes", item);
                }
            }

            AttachQS("CallType", request.CallType);
            AttachQS("CalledNumber", request.CalledNumber);
            AttachQS("MinDate", request.MinDate?.ToString() ?? String.Empty);
            AttachQS("MaxDate", request.MaxDate?.ToString() ?? String.Empty);
            AttachQS("Page", request.Page.ToString());
            AttachQS("PageSize", request.PageSize.ToString());
            AttachQS("TotalPages", request.TotalPages.ToString());
            AttachQS("ShowAllItems", request.ShowAllItems.ToString());

            return queryString;
        }

        private static void AttachQS(string name, string value)
        {
            // The first pair written gets "?" and later ones get "&". Name and value are
            // percent-encoded, so a value "a b" becomes a%20b.
            queryString += !String.IsNullOrEmpty(value) ? String.Format("{0}{1}={2}",
                     String.IsNullOrEmpty(queryString) ? "?" : "&",
                     Uri.EscapeDataString(name), Uri.EscapeDataString(value)) : string.Empty;
        }
    }
}
