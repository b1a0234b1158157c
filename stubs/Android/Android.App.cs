// Stand-in for Android.App of Mono.Android (not served here): written from the Android head's callers.
// PendingIntent.Send reaches the target receiver or activity; notifications are recorded.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.StandIn;

namespace Android.App
{
    /// <summary>
    /// The app object; its static Context is the app context.
    /// </summary>
    public class Application : Context
    {
        private static readonly Application _context = new Application();

        /// <summary>
        /// The app context.
        /// </summary>
        public static Context Context => _context;
    }

    /// <summary>
    /// A background service.
    /// </summary>
    public abstract class Service : Context
    {
    }

    /// <summary>
    /// The window of an activity.
    /// </summary>
    public class Window : Java.Lang.Object
    {
        internal Window(Context context)
        {
            DecorView = new Android.Views.ViewGroup(context);
            DecorView.AddView(new Android.Views.ViewGroup(context) { Id = Android.Resource.Id.Content });
        }

        /// <summary>
        /// The top view.
        /// </summary>
        public Android.Views.ViewGroup DecorView { get; }
    }

    /// <summary>
    /// A screen of the app.
    /// </summary>
    public class Activity : Context
    {
        private Window _window;

        /// <summary>
        /// The intent that started the activity.
        /// </summary>
        public Intent Intent { get; set; }

        /// <summary>
        /// The activity's window.
        /// </summary>
        public Window Window => _window ?? (_window = new Window(this));

        /// <summary>
        /// Called when the activity is created.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// Called when the activity becomes visible.
        /// </summary>
        protected virtual void OnStart()
        {
        }

        /// <summary>
        /// Called when the activity comes to the front.
        /// </summary>
        protected virtual void OnResume()
        {
        }

        /// <summary>
        /// Called when a running activity is started again with a new intent.
        /// </summary>
        protected virtual void OnNewIntent(Intent intent)
        {
        }

        /// <summary>
        /// Called with the user's answer to a permission request.
        /// </summary>
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        /// <summary>
        /// The back button: finishes the activity.
        /// </summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>
        /// Ends the activity.
        /// </summary>
        public virtual void Finish()
        {
            Phone.Finished(this);
        }

        /// <summary>
        /// Destroys the activity and creates it again.
        /// </summary>
        public virtual void Recreate()
        {
            Phone.Recreate(this);
        }

        internal void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        internal void PerformStart()
        {
            OnStart();
        }

        internal void PerformResume()
        {
            OnResume();
        }

        internal void PerformNewIntent(Intent intent)
        {
            OnNewIntent(intent);
        }

        internal void PerformBackPressed()
        {
            OnBackPressed();
        }
    }

    /// <summary>
    /// Pending intent flags.
    /// </summary>
    [Flags]
    public enum PendingIntentFlags
    {
        /// <summary>The intent can be sent once.</summary>
        OneShot = 0x40000000,
        /// <summary>An existing pending intent keeps its identity and takes the new extras.</summary>
        UpdateCurrent = 0x8000000,
        /// <summary>The intent cannot be changed by the sender.</summary>
        Immutable = 0x4000000
    }

    /// <summary>
    /// An intent handed to the system to send later, on the app's behalf.
    /// </summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        private static readonly Dictionary<string, PendingIntent> _issued = new Dictionary<string, PendingIntent>();

        private readonly bool _broadcast;
        private readonly string _key;
        private bool _canceled;

        private PendingIntent(bool broadcast, string key, Intent intent, PendingIntentFlags flags)
        {
            _broadcast = broadcast;
            _key = key;
            Intent = intent;
            Flags = flags;
        }

        /// <summary>
        /// The intent it sends.
        /// </summary>
        public Intent Intent { get; private set; }

        /// <summary>
        /// The flags.
        /// </summary>
        public PendingIntentFlags Flags { get; }

        /// <summary>
        /// A pending intent that sends a broadcast. Like the platform, one matching an earlier one (same kind, request
        /// code, action, target and flags other than UpdateCurrent) is that one, and takes the new extras only with
        /// UpdateCurrent.
        /// </summary>
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return Get(true, requestCode, intent, flags);
        }

        /// <summary>
        /// A pending intent that starts an activity.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return Get(false, requestCode, intent, flags);
        }

        /// <summary>
        /// Sends the intent: the broadcast reaches its receiver's OnReceive, the activity is started.
        /// </summary>
        public void Send()
        {
            if (_canceled)
            {
                throw new CanceledException();
            }
            Intent intent = new Intent(Intent);
            if ((Flags & PendingIntentFlags.OneShot) != 0)
            {
                _canceled = true;
                lock (_issued)
                {
                    _issued.Remove(_key);
                }
            }
            if (_broadcast)
            {
                Phone.SendBroadcast(intent);
            }
            else
            {
                Phone.StartActivity(intent);
            }
        }

        /// <summary>
        /// The pending intent in short.
        /// </summary>
        public override string ToString()
        {
            return (_broadcast ? "broadcast " : "activity ") + Intent;
        }

        private static PendingIntent Get(bool broadcast, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            string key = $"{broadcast}|{requestCode}|{intent.Action}|{intent.Component?.ClassName}|{intent.Data}|{intent.Type}|{flags & ~PendingIntentFlags.UpdateCurrent}";
            lock (_issued)
            {
                if (_issued.TryGetValue(key, out PendingIntent existing))
                {
                    if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
                    {
                        existing.Intent = new Intent(intent);
                    }
                    return existing;
                }
                PendingIntent created = new PendingIntent(broadcast, key, new Intent(intent), flags);
                _issued[key] = created;
                return created;
            }
        }

        /// <summary>
        /// Thrown when a canceled pending intent is sent.
        /// </summary>
        public sealed class CanceledException : Java.Lang.Exception
        {
            /// <summary>
            /// Creates the exception.
            /// </summary>
            public CanceledException() : base("PendingIntent was canceled")
            {
            }
        }
    }

    /// <summary>
    /// Notification importance.
    /// </summary>
    public enum NotificationImportance
    {
        /// <summary>Default importance.</summary>
        Default = 3
    }

    /// <summary>
    /// A notification channel.
    /// </summary>
    public class NotificationChannel : Java.Lang.Object
    {
        private bool _vibration;

        /// <summary>
        /// A channel.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        /// <summary>
        /// The channel id.
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// The user-visible name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The importance.
        /// </summary>
        public NotificationImportance Importance { get; set; }

        /// <summary>
        /// The vibration pattern.
        /// </summary>
        public long[] VibrationPattern { get; private set; }

        /// <summary>
        /// The sound.
        /// </summary>
        public Android.Net.Uri Sound { get; private set; }

        /// <summary>
        /// Turns vibration on or off.
        /// </summary>
        public void EnableVibration(bool vibration)
        {
            _vibration = vibration;
        }

        /// <summary>
        /// Whether notifications on the channel vibrate.
        /// </summary>
        public bool ShouldVibrate()
        {
            return _vibration;
        }

        /// <summary>
        /// Sets the vibration pattern.
        /// </summary>
        public void SetVibrationPattern(long[] pattern)
        {
            VibrationPattern = pattern;
            _vibration = pattern != null && pattern.Length > 0;
        }

        /// <summary>
        /// Sets the sound.
        /// </summary>
        public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes)
        {
            Sound = sound;
        }
    }

    /// <summary>
    /// A notification.
    /// </summary>
    public class Notification : Java.Lang.Object
    {
        /// <summary>
        /// The channel id.
        /// </summary>
        public string ChannelId { get; private set; }

        /// <summary>
        /// The small icon resource id.
        /// </summary>
        public int SmallIcon { get; private set; }

        /// <summary>
        /// The title.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// The text.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Whether a tap dismisses it.
        /// </summary>
        public bool AutoCancel { get; private set; }

        /// <summary>
        /// What a tap sends.
        /// </summary>
        public PendingIntent ContentIntent { get; private set; }

        /// <summary>
        /// Builds a notification.
        /// </summary>
        public class Builder : Java.Lang.Object
        {
            private readonly Notification _notification = new Notification();

            /// <summary>
            /// A builder for a channel.
            /// </summary>
            public Builder(Context context, string channelId)
            {
                _notification.ChannelId = channelId;
            }

            /// <summary>
            /// Sets the small icon.
            /// </summary>
            public Builder SetSmallIcon(int icon)
            {
                _notification.SmallIcon = icon;
                return this;
            }

            /// <summary>
            /// Sets the title.
            /// </summary>
            public Builder SetContentTitle(string title)
            {
                _notification.Title = title;
                return this;
            }

            /// <summary>
            /// Sets the text.
            /// </summary>
            public Builder SetContentText(string text)
            {
                _notification.Text = text;
                return this;
            }

            /// <summary>
            /// Sets whether a tap dismisses it.
            /// </summary>
            public Builder SetAutoCancel(bool autoCancel)
            {
                _notification.AutoCancel = autoCancel;
                return this;
            }

            /// <summary>
            /// Sets what a tap sends.
            /// </summary>
            public Builder SetContentIntent(PendingIntent intent)
            {
                _notification.ContentIntent = intent;
                return this;
            }

            /// <summary>
            /// The notification.
            /// </summary>
            public Notification Build()
            {
                return _notification;
            }
        }
    }

    /// <summary>
    /// Posts notifications; the stand-in phone records them.
    /// </summary>
    public class NotificationManager : Java.Lang.Object
    {
        private static readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();

        /// <summary>
        /// The manager of a context.
        /// </summary>
        public static NotificationManager FromContext(Context context)
        {
            return new NotificationManager();
        }

        /// <summary>
        /// Creates (or updates) a channel.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (_channels)
            {
                _channels[channel.Id] = channel;
            }
        }

        /// <summary>
        /// Posts a notification; one on a channel never created is dropped, as on Android 8 and later.
        /// </summary>
        public void Notify(int id, Notification notification)
        {
            bool shown;
            lock (_channels)
            {
                shown = notification.ChannelId != null && _channels.ContainsKey(notification.ChannelId);
            }
            Phone.Post(new PostedNotification { Id = id, Notification = notification, Shown = shown });
        }

        /// <summary>
        /// The user's tap on a notification: sends what a tap sends; one that cancels itself (AutoCancel) is gone from
        /// the phone, as the system removes it.
        /// </summary>
        public static void Tap(PostedNotification posted)
        {
            if (posted.Notification.AutoCancel)
            {
                lock (Phone.Notifications)
                {
                    Phone.Notifications.Remove(posted);
                }
            }
            posted.Notification.ContentIntent.Send();
        }
    }

    /// <summary>
    /// Declares a service in the manifest.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        /// <summary>Whether other apps may start it.</summary>
        public bool Exported { get; set; }
    }

    /// <summary>
    /// Declares an activity in the manifest.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        /// <summary>The label.</summary>
        public string Label { get; set; }

        /// <summary>The icon.</summary>
        public string Icon { get; set; }

        /// <summary>The theme.</summary>
        public string Theme { get; set; }

        /// <summary>Whether it is the launcher activity.</summary>
        public bool MainLauncher { get; set; }

        /// <summary>Whether other apps may start it.</summary>
        public bool Exported { get; set; }

        /// <summary>How it is launched.</summary>
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }

        /// <summary>Configuration changes the activity handles itself.</summary>
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    /// <summary>
    /// Declares the actions a component receives.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        /// <summary>
        /// A filter for actions.
        /// </summary>
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        /// <summary>The actions.</summary>
        public string[] Actions { get; }

        /// <summary>The categories.</summary>
        public string[] Categories { get; set; }
    }

    /// <summary>
    /// Meta-data of a component in the manifest.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        /// <summary>
        /// Meta-data by name.
        /// </summary>
        public MetaDataAttribute(string name)
        {
            Name = name;
        }

        /// <summary>The name.</summary>
        public string Name { get; }

        /// <summary>The resource it names.</summary>
        public string Resource { get; set; }
    }
}

namespace Android.Content.PM
{
    /// <summary>
    /// Activity launch modes.
    /// </summary>
    public enum LaunchMode
    {
        /// <summary>A new instance each time.</summary>
        Multiple = 0,
        /// <summary>One instance on top is reused.</summary>
        SingleTop = 1
    }

    /// <summary>
    /// Configuration changes.
    /// </summary>
    [Flags]
    public enum ConfigChanges
    {
        /// <summary>Screen orientation.</summary>
        Orientation = 0x80,
        /// <summary>UI mode (night mode).</summary>
        UiMode = 0x200,
        /// <summary>Screen size.</summary>
        ScreenSize = 0x400
    }
}
