/*
 * A fixed-time schedule held as a set of weekdays and a set of hour numbers; the HashSets drop
 * duplicates.
 */
using System;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.PeriodicalNotifcations {
    public class FixedHours {
        public HashSet<DayOfWeek> DaysOfWeek { get; set; }

        public HashSet<int> Hours { get; set; }
    }
}
