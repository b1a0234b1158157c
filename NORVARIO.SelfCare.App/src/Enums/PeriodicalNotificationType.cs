/*
 * Notification frequencies as integer constants: 0 none, 1 periodical, 2 hourly.
 */
namespace NORVARIO.SelfCare.App.Enums
{
    public static class PeriodicalNotificationType
    {
        public const int None = 0;
        public const int Periodical = 1;
        public const int Hourly = 2;
    }
}
