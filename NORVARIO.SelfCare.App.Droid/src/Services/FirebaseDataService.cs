/*
 * Android side of the push-notification service. It returns the stored Firebase token, reports
 * whether notifications are enabled, requests the notification permission on newer Android
 * versions, and hands over the launch extras that MainActivity holds. Each async method yields
 * once and then runs the rest synchronously.
 */
using Java.Lang;
using Plugin.CurrentActivity;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Android.Content.PM;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Services;

namespace NORVARIO.SelfCare.App.Droid.Services
{
    public class FirebaseDataService : IFirebaseDataService
    {
        public async Task<string> GetFirebaseInstanceIdAsync()
        {
            await Task.Yield();
            // Returns the value that the messaging service's OnNewToken saved. Before any token
            // has arrived, it returns whatever settings held.
            return App.Helpers.Settings.FirebaseToken;
        }

        public async Task<bool> AreNotificationsEnabled()
        {
            await Task.Yield();
            bool areNotificationsEnabled = AndroidX.Core.App.NotificationManagerCompat.From(Android.App.Application.Context).AreNotificationsEnabled();
            return areNotificationsEnabled;
        }

        public async Task CheckNotificationPermissions()
        {
            await Task.Yield();
            // Android API level 33 is the first where posting notifications needs a runtime
            // permission, so older versions request nothing.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 33)
            {
                if (AndroidX.Core.Content.ContextCompat.CheckSelfPermission(CrossCurrentActivity.Current.AppContext, Android.Manifest.Permission.PostNotifications) != Permission.Granted)
                {
                    // The user's answer arrives later in the activity's permission callback under
                    // this request code; this method does not wait for it.
                    ActivityCompat.RequestPermissions(CrossCurrentActivity.Current.Activity, new string[] { Android.Manifest.Permission.PostNotifications }, Domain.Constants.Request_Post_Notifications);
                    return;
                }
            }
        }

        /// <summary>
        /// Hands out the extras MainActivity was last opened with (a tapped notification's data pairs) and clears them.
        /// </summary>
        public IDictionary<string, string> TakeNotificationData()
        {
            MainActivity activity = CrossCurrentActivity.Current.Activity as MainActivity;
            Android.OS.Bundle extras = activity?.LaunchExtras;
            if (extras == null)
            {
                return null;
            }
            // Clearing the field before returning means a second call returns null, so each set of
            // notification data is handled once.
            activity.LaunchExtras = null;
            // Every extra is read with GetString, so an extra stored as a non-string type comes
            // out as null.
            return extras.KeySet().ToDictionary(key => key, key => extras.GetString(key));
        }
    }
}
