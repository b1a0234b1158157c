/*
 * A schedule given by a start DateTime and an integer Period whose unit is not stated.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.PeriodicalNotifcations {
    public class HoursPeriod {
        public DateTime StartDateTime { get; set; }

        public int Period { get; set; }
    }
}
