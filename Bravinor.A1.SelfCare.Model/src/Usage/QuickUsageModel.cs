/*
 * Gathers one service's quick usage figures: totals, available and spent data, SMS and call
 * volumes, characteristic key lists and an optional per-package block. It also works out the
 * billing cycle end from its start and how far the current cycle has run as a rounded percentage.
 */
using System;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class QuickUsageModel
    {
        public string Service { get; set; }

        public SubscriberServiceType ServiceType { get; set; }

        public double? TotalAmount { get; set; }

        public string TotalAmountCurrency { get; set; }

        public DateTime? BillingCycleStartDate { get; set; }

        public DateTime? UsageUntilDate { get; set; }

        public double? AvailableData { get; set; }

        public double? SpentData { get; set; }

        public double? AvailableSms { get; set; }

        public double? SpentSms { get; set; }

        public double? AvailableCalls { get; set; }

        public double? SpentCalls { get; set; }

        /// <summary>
        /// These start as empty lists, so callers can add to or loop over them without null checks
        /// unless null is assigned.
        /// </summary>
        public IList<QuickUsageCharacteristic> QuickUsages { get; set; } = new List<QuickUsageCharacteristic>();

        public IList<string> OverviewUsagesKeys { get; set; } = new List<string>();

        public IList<string> DetailUsagesKeys { get; set; } = new List<string>();

        public string DataUsageDisplayText { get; set; }

        public bool HideUsageGraphicSection { get; set; }

        public UsageBySocModel UsageBySoc { get; set; }

        /// <summary>
        /// Gives the result of the method below, measured against the local current time.
        /// </summary>
        public double? DaysPassedInBillingCyleInProcents
        {
            get
            {
                return DaysPassedInBillingCycleInProcents(DateTime.Now);
            }
        }

        /// <summary>
        /// The cycle ends the day before the same day of the next month: a start on the 15th ends
        /// on the 14th and keeps the start's time of day.
        /// </summary>
        public DateTime? BillingCycleEndDate
        {
            get
            {
                if (BillingCycleStartDate != null)
                {
                    return BillingCycleStartDate.Value.AddMonths(1).AddDays(-1);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Percent is 100 minus remaining time over cycle length times 100, rounded to a whole
        /// number with banker's rounding. For a 30-day cycle with 6 days left, 100 − 20 = 80. The
        /// result is not clamped, so a time before the start gives a negative value and a time
        /// after the end gives more than 100.
        /// </summary>
        public double? DaysPassedInBillingCycleInProcents(DateTime now)
        {
            if (BillingCycleStartDate == null || BillingCycleEndDate == null)
            {
                return null;
            }
            var daysInCurrentPeriod = BillingCycleEndDate.Value - BillingCycleStartDate.Value;
            var passedDays = BillingCycleEndDate.Value - now;
            return Math.Round(100 - (passedDays.TotalDays / daysInCurrentPeriod.TotalDays) * 100, 0, MidpointRounding.ToEven);
        }
    }
}
