namespace Bravinor.A1.SelfCare.Model.PeriodicalNotifcations
{
    /// <summary>
    /// Which of FixedHours and HoursPeriod applies depends on NotificationType.
    /// </summary>
    public class PeriodicalNotification
    {
        public PeriodicalNotificationType NotificationType { get; set; }

        /// <summary>
        /// Gets or sets the fixed hours.
        /// </summary>
        /// <value>The fixed hours.</value>
        public FixedHours FixedHours { get; set; }

        public HoursPeriod HoursPeriod { get; set; }

        public bool NightNotifications { get; set; }
    }
}
