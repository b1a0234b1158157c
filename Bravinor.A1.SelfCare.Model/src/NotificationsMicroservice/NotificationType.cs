namespace Bravinor.A1.SelfCare.Model.NotificationsMicroservice
{
    /// <summary>
    /// Kind of notification that was clicked.
    /// </summary>
    public enum NotificationType
    {
    }
}
