// Stand-in for Firebase Messaging and Firebase Analytics (not served here): written from the Android head's callers.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.Messaging
{
    /// <summary>
    /// A push message.
    /// </summary>
    public class RemoteMessage : Java.Lang.Object
    {
        private readonly Notification _notification;

        /// <summary>A push message with a notification part and data pairs.</summary>
        public RemoteMessage(string from, string to, Notification notification, IDictionary<string, string> data)
        {
            From = from;
            To = to;
            _notification = notification;
            Data = data ?? new Dictionary<string, string>();
        }

        /// <summary>The sender.</summary>
        public string From { get; }

        /// <summary>The receiver.</summary>
        public string To { get; }

        /// <summary>The data pairs.</summary>
        public IDictionary<string, string> Data { get; }

        /// <summary>The notification part, or null.</summary>
        public Notification GetNotification()
        {
            return _notification;
        }

        /// <summary>
        /// The notification part of a push message.
        /// </summary>
        public class Notification : Java.Lang.Object
        {
            /// <summary>A notification part.</summary>
            public Notification(string title, string body)
            {
                Title = title;
                Body = body;
            }

            /// <summary>The title.</summary>
            public string Title { get; }

            /// <summary>The body.</summary>
            public string Body { get; }
        }
    }

    /// <summary>
    /// Receives push messages and tokens.
    /// </summary>
    public class FirebaseMessagingService : Service
    {
        /// <summary>
        /// The intent action of the services that receive push messages.
        /// </summary>
        public const string MessagingEvent = "com.google.firebase.MESSAGING_EVENT";

        /// <summary>
        /// A push message reaches the phone: every service of the app whose intent filter names MessagingEvent gets it
        /// through OnMessageReceived, on the UI loop. Returns the number of services reached.
        /// </summary>
        public static int Deliver(RemoteMessage message)
        {
            int count = 0;
            foreach (System.Type type in Android.StandIn.Phone.FindComponents(typeof(FirebaseMessagingService), MessagingEvent))
            {
                count++;
                Android.StandIn.Phone.Ui.Post(() => ((FirebaseMessagingService)System.Activator.CreateInstance(type)).OnMessageReceived(message));
            }
            return count;
        }

        /// <summary>
        /// The app starts: on its first start on this phone Firebase makes the app's registration token (kept in the
        /// phone folder) and hands it to every push service of the app through OnNewToken, on the UI loop.
        /// </summary>
        public static void IssueToken()
        {
            string file = System.IO.Path.Combine(Android.StandIn.Phone.Folder, "firebase-token");
            if (System.IO.File.Exists(file))
            {
                return;
            }
            string token = System.Guid.NewGuid().ToString("N");
            System.IO.File.WriteAllText(file, token);
            foreach (System.Type type in Android.StandIn.Phone.FindComponents(typeof(FirebaseMessagingService), MessagingEvent))
            {
                Android.StandIn.Phone.Ui.Post(() => ((FirebaseMessagingService)System.Activator.CreateInstance(type)).OnNewToken(token));
            }
        }

        /// <summary>A new registration token.</summary>
        public virtual void OnNewToken(string token)
        {
        }

        /// <summary>A push message arrived.</summary>
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }
    }
}

namespace Firebase.Analytics
{
    /// <summary>
    /// Analytics: events are kept in a list of the stand-in phone.
    /// </summary>
    public class FirebaseAnalytics : Java.Lang.Object
    {
        private static readonly FirebaseAnalytics _instance = new FirebaseAnalytics();

        /// <summary>The events logged, as "name Bundle[...]".</summary>
        public static List<string> Logged { get; } = new List<string>();

        /// <summary>The analytics of a context.</summary>
        public static FirebaseAnalytics GetInstance(Context context)
        {
            return _instance;
        }

        /// <summary>Logs an event.</summary>
        public void LogEvent(string name, Bundle parameters)
        {
            lock (Logged)
            {
                Logged.Add($"{name} {parameters}");
            }
        }
    }
}
