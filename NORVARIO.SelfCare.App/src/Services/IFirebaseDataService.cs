using System.Collections.Generic;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// Push messaging state of the device. Implemented by the platform project.
    /// </summary>
    public interface IFirebaseDataService
    {
        /// <summary>
        /// The device's push token, or an empty string before one arrived.
        /// </summary>
        Task<string> GetFirebaseInstanceIdAsync();

        /// <summary>
        /// Whether the user allows the app's notifications.
        /// </summary>
        Task<bool> AreNotificationsEnabled();

        /// <summary>
        /// Asks for the notification permission where the system requires it.
        /// </summary>
        Task CheckNotificationPermissions();

        /// <summary>
        /// The data pairs of the push notification the user tapped to open the app, handed out once; null when none.
        /// </summary>
        IDictionary<string, string> TakeNotificationData();
    }
}
