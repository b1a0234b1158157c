/*
 * Holds one period's usage counters and amount for a service; the period is stored as text and
 * parsed on demand.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class UsageCounter
    {
        public IList<UsageCharacteristicValue> UsageCharacteristicValueList { get; set; }

        public string Service { get; set; }

        public string SubscriberServiceType { get; set; }

        public TotalAmount Amount { get; set; }

        public string Period { get; set; }

        /// <summary>
        /// Period is read as a four-digit year followed by a two-digit month, with surrounding
        /// spaces allowed, and gives the first day of that month. Null or unparseable text returns
        /// DateTime.MinValue instead of an error.
        /// </summary>
        public DateTime PeriodToDateTime()
        {
            DateTime returnValueFormated;

            DateTime.TryParseExact(this.Period, "yyyyMM", new CultureInfo("sl-SI"), DateTimeStyles.AllowWhiteSpaces, out returnValueFormated);

            return returnValueFormated;
        }
    }
}
