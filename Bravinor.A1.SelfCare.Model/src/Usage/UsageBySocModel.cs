using System;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    /// <summary>
    /// Internet package usage whose cycle is counted back from its expiry date.
    /// </summary>
    public class UsageBySocModel : ErrorModel
    {
        /// <summary>
        /// Amount on internet soc.
        /// </summary>
        public double Amount { get; set; }

        /// <summary>
        /// Date for refresh.
        /// </summary>
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// If account is not topuped limit get  internet data soc. 
        /// </summary>
        public double CreditLimit { get; set; }

        /// <summary>
        /// Expiry time less in 31 day is start time. Refresh time equals expiry time but startime is start time.
        /// </summary>
        /// <returns></returns>
        public DateTime? StartDate()
        {
            // ExpiryDate.Value throws when the expiry date is unset.
            return ExpiryDate.Value.AddDays(-31);
        }

        /// <summary>
        /// Works like the billing cycle percentage over a fixed 31-day window. With 31 days left it
        /// gives 0, and at expiry it gives 100.
        /// </summary>
        public double DaysPassedInSocCycleInProcents(DateTime now)
        {
            var daysInCurrentPeriod = ExpiryDate.Value - StartDate();
            var passedDays = ExpiryDate.Value - now;
            return Math.Round(100 - (passedDays.TotalDays / daysInCurrentPeriod.Value.TotalDays) * 100, 0, MidpointRounding.ToEven);
        }
    }
}
