/*
 * Firebase messaging service that saves refreshed tokens in settings and turns each incoming push
 * into a local notification. The push's data pairs are copied as extras onto an intent for
 * MainActivity, which opens when the notification is tapped. Any error while building the
 * notification is only written to the debug log.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Firebase.Messaging;
using Android.OS;
using AndroidX.Core.App;
using Android.Util;

namespace NORVARIO.SelfCare.App.Droid.Services
{
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    [Service(Exported = false)]
    public class FirebaseMessagingSvc : FirebaseMessagingService
    {
        public override void OnNewToken(string token)
        {
            Log.Debug("FirebaseMessagingSvc", "Refreshed token received");
            // The token is saved before the base call, so GetFirebaseInstanceIdAsync returns the
            // new value.
            App.Helpers.Settings.FirebaseToken = token;
            base.OnNewToken(token);
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
            try
            {
                // A message without a notification payload gives null here, so the next line
                // throws; the catch then only logs it and no notification is shown.
                RemoteMessage.Notification notification = message.GetNotification();
                Log.Debug("* PUSH *", "* PUSH * OnMessageReceived: from:" + message.From + " to:" + message.To + " title:" + notification.Title + " body:" + notification.Body);
                
                Intent intent = new Intent(this, typeof(MainActivity));
                // If MainActivity is already in the task, ClearTop closes the activities above it
                // instead of stacking another copy.
                intent.AddFlags(ActivityFlags.ClearTop);
                foreach (var item in message.Data.Keys)
                {
                    intent.PutExtra(item, message.Data[item]);
                    Log.Debug("* PUSH *", "* PUSH * NewIntent: key:" + item + " data:" + message.Data[item]);
                }
                // OneShot means a tap opens the app once. Request code 0 makes each notification
                // reuse the same slot; UpdateCurrent gives that slot this push's extras.
                var pendingIntent = PendingIntent.GetActivity(this, 0, intent, global::Android.App.PendingIntentFlags.OneShot | global::Android.App.PendingIntentFlags.Immutable | global::Android.App.PendingIntentFlags.UpdateCurrent);

                // The builder and the channel use the same id string, and they must match for the
                // notification to use this channel's settings.
                var notificationBuilder = new Notification.Builder(this, "a1_channel_default");
                NotificationChannel channel = new NotificationChannel("a1_channel_default", "Default A1 notifications channel", NotificationImportance.Default);
                channel.EnableVibration(true);
                channel.ShouldVibrate();
                // The pattern alternates wait and vibrate durations in milliseconds: a 500 ms
                // wait, then 500 ms of vibration.
                channel.SetVibrationPattern(new long[] { 500, 500 });
                channel.SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification), 
                    new AudioAttributes.Builder()
                    .SetUsage(AudioUsageKind.Notification)
                    .Build());
                channel.Importance = NotificationImportance.Default;
                notificationBuilder.SetSmallIcon(Resource.Drawable.icon_a1_notification)
                    .SetContentTitle(notification.Title)
                    .SetContentText(notification.Body)
                    .SetAutoCancel(true) 
                    .SetContentIntent(pendingIntent);

                var notificationManager = NotificationManager.FromContext(this);
                // The id is always 0, so each new push replaces the notification already shown
                // instead of adding another.
                notificationManager.Notify(0, notificationBuilder.Build());
                
                Log.Debug("FirebaseMessagingSvc", "NewIntent dispatched!");
            }
            catch (System.Exception ex)
            {
                Log.Debug("FirebaseMessagingSvc", $"Error: {ex}");
            }
        }
    }
}
