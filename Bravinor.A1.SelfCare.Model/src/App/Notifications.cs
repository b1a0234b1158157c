namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// An entry of GET App/Notifications.
    /// </summary>
    public class Notifications
    {
    }
}
