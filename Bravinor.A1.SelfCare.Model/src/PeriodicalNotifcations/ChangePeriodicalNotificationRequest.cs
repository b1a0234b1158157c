/*
 * Wraps one PeriodicalNotification in a request and builds a log line from it. The line holds the
 * notification type and the night flag, plus whichever schedule parts are set.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.PeriodicalNotifcations {
    public class ChangePeriodicalNotificationRequest : RequestBase {
        public PeriodicalNotification PeriodicalNotification { get; set; }

        public override string ToString() {
            // Starts empty, so a null PeriodicalNotification yields only the base text followed by
            // a comma and a space.
            string periodicalNotification = String.Empty;

            if (this.PeriodicalNotification != null) {
                periodicalNotification = $"{periodicalNotification} NotificationType '{this.PeriodicalNotification.NotificationType}', NightNotifications '{this.PeriodicalNotification.NightNotifications}', ";

                // Each schedule part is added only when it is set, so the line can show either
                // part, both or neither.
                if (this.PeriodicalNotification.FixedHours != null) {
                    periodicalNotification = $"{periodicalNotification}FixedHours.DaysOfWeek '{this.PeriodicalNotification.FixedHours.DaysOfWeek}', FixedHours.Hours '{this.PeriodicalNotification.FixedHours.Hours}'";
                }

                // When FixedHours is also set, this text follows it directly, with no separator
                // between the two.
                if (this.PeriodicalNotification.HoursPeriod != null) {
                    periodicalNotification = $"{periodicalNotification}HoursPeriod.Period '{this.PeriodicalNotification.HoursPeriod.Period}', HoursPeriod.StartDateTime '{this.PeriodicalNotification.HoursPeriod.StartDateTime}'";
                }
            }

            return $"{base.ToString()}, {periodicalNotification}";
        }
    }
}
