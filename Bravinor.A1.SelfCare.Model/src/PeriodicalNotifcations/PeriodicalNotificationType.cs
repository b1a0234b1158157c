namespace Bravinor.A1.SelfCare.Model.PeriodicalNotifcations
{
    /// <summary>
    /// Whether a periodical notification uses FixedHours or HoursPeriod.
    /// </summary>
    public enum PeriodicalNotificationType
    {
    }
}
