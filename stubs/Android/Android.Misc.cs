// Stand-in for Android.Net, Android.Util, Android.Telephony, Android.Media, Android.Webkit, Android.Runtime and the
// Android root namespace of Mono.Android (not served here): written from the Android head's callers.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.StandIn;

namespace Android
{
    /// <summary>
    /// Manifest names.
    /// </summary>
    public static class Manifest
    {
        /// <summary>
        /// Permission names.
        /// </summary>
        public static class Permission
        {
            /// <summary>Post notifications (a runtime permission from Android 13).</summary>
            public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
        }
    }

    /// <summary>
    /// Platform resource ids.
    /// </summary>
    public static class Resource
    {
        /// <summary>
        /// Platform view ids.
        /// </summary>
        public static class Id
        {
            /// <summary>The content view of a window.</summary>
            public const int Content = 16908290;
        }
    }
}

namespace Android.Runtime
{
    /// <summary>
    /// Updates resource ids of libraries at start-up (nothing to update here).
    /// </summary>
    public static class ResourceIdManager
    {
        /// <summary>Updates the ids.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Net
{
    /// <summary>
    /// A URI.
    /// </summary>
    public class Uri : Java.Lang.Object
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        /// <summary>A URI from text.</summary>
        public static Uri Parse(string text)
        {
            return new Uri(text);
        }

        /// <summary>The URI text.</summary>
        public override string ToString()
        {
            return _text;
        }
    }

    /// <summary>
    /// A network.
    /// </summary>
    public class Network : Java.Lang.Object
    {
    }

    /// <summary>
    /// Network capabilities.
    /// </summary>
    public enum NetCapability
    {
        /// <summary>Reaches the internet.</summary>
        Internet = 12
    }

    /// <summary>
    /// What a network can do.
    /// </summary>
    public class NetworkCapabilities : Java.Lang.Object
    {
        private readonly bool _internet;

        internal NetworkCapabilities(bool internet)
        {
            _internet = internet;
        }

        /// <summary>Whether the network has a capability.</summary>
        public bool HasCapability(NetCapability capability)
        {
            return capability == NetCapability.Internet && _internet;
        }
    }

    /// <summary>
    /// The phone's connectivity; the stand-in phone's setting Phone.Online says whether it has internet.
    /// </summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The manager of a context.</summary>
        public static ConnectivityManager FromContext(Context context)
        {
            return new ConnectivityManager();
        }

        /// <summary>The active network, or null when offline.</summary>
        public Network ActiveNetwork => Phone.Online ? new Network() : null;

        /// <summary>The capabilities of a network, or null for none.</summary>
        public NetworkCapabilities GetNetworkCapabilities(Network network)
        {
            return network == null ? null : new NetworkCapabilities(Phone.Online);
        }

        /// <summary>
        /// Hears about network changes.
        /// </summary>
        public class NetworkCallback : Java.Lang.Object
        {
            /// <summary>A network is available.</summary>
            public virtual void OnAvailable(Network network)
            {
            }

            /// <summary>No network was found.</summary>
            public virtual void OnUnavailable()
            {
            }

            /// <summary>A network was lost.</summary>
            public virtual void OnLost(Network network)
            {
            }

            /// <summary>A network's capabilities changed.</summary>
            public virtual void OnCapabilitiesChanged(Network network, NetworkCapabilities networkCapabilities)
            {
            }
        }
    }
}

namespace Android.Util
{
    /// <summary>
    /// Size units.
    /// </summary>
    public enum ComplexUnitType
    {
        /// <summary>Pixels.</summary>
        Px = 0,
        /// <summary>Density-independent pixels.</summary>
        Dip = 1,
        /// <summary>Scaled pixels.</summary>
        Sp = 2
    }

    /// <summary>
    /// The display of the stand-in phone (density 3).
    /// </summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>Pixels per dp.</summary>
        public float Density { get; } = 3f;
    }

    /// <summary>
    /// The platform log; written to standard error when SELFCARE_LOG is set.
    /// </summary>
    public static class Log
    {
        /// <summary>A debug message.</summary>
        public static int Debug(string tag, string message)
        {
            if (!string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("SELFCARE_LOG")))
            {
                Console.Error.WriteLine($"D/{tag}: {message}");
            }
            return 0;
        }
    }
}

namespace Android.Telephony
{
    /// <summary>
    /// Information on a cell.
    /// </summary>
    public class CellInfo : Java.Lang.Object
    {
    }

    /// <summary>
    /// The phone's telephony; the stand-in phone reports no cells.
    /// </summary>
    public class TelephonyManager : Java.Lang.Object
    {
        /// <summary>The cells seen.</summary>
        public IList<CellInfo> AllCellInfo => new List<CellInfo>();
    }
}

namespace Android.Media
{
    /// <summary>
    /// Ringtone kinds.
    /// </summary>
    public enum RingtoneType
    {
        /// <summary>Notification sound.</summary>
        Notification = 2
    }

    /// <summary>
    /// The phone's sounds.
    /// </summary>
    public static class RingtoneManager
    {
        /// <summary>The default sound of a kind.</summary>
        public static Android.Net.Uri GetDefaultUri(RingtoneType type)
        {
            return Android.Net.Uri.Parse($"content://settings/system/{type.ToString().ToLowerInvariant()}_sound");
        }
    }

    /// <summary>
    /// Audio usage kinds.
    /// </summary>
    public enum AudioUsageKind
    {
        /// <summary>Notification.</summary>
        Notification = 5
    }

    /// <summary>
    /// Audio attributes.
    /// </summary>
    public class AudioAttributes : Java.Lang.Object
    {
        /// <summary>The usage.</summary>
        public AudioUsageKind Usage { get; private set; }

        /// <summary>
        /// Builds audio attributes.
        /// </summary>
        public class Builder : Java.Lang.Object
        {
            private readonly AudioAttributes _attributes = new AudioAttributes();

            /// <summary>Sets the usage.</summary>
            public Builder SetUsage(AudioUsageKind usage)
            {
                _attributes.Usage = usage;
                return this;
            }

            /// <summary>The attributes.</summary>
            public AudioAttributes Build()
            {
                return _attributes;
            }
        }
    }
}

namespace Android.Webkit
{
    /// <summary>
    /// Marks a method callable from a page's JavaScript.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    /// <summary>
    /// Receives a value.
    /// </summary>
    public interface IValueCallback
    {
        /// <summary>The value.</summary>
        void OnReceiveValue(Java.Lang.Object value);
    }

    /// <summary>
    /// Hears about a web view's page loads.
    /// </summary>
    public class WebViewClient : Java.Lang.Object
    {
        /// <summary>A page finished loading.</summary>
        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    /// <summary>
    /// A web view: it keeps its client, its JavaScript interfaces and the scripts run in it (no page is loaded).
    /// </summary>
    public class WebView : Android.Views.View
    {
        /// <summary>A web view.</summary>
        public WebView(Context context) : base(context)
        {
        }

        /// <summary>The client.</summary>
        public WebViewClient Client { get; private set; }

        /// <summary>Objects reachable from JavaScript, by name.</summary>
        public Dictionary<string, Java.Lang.Object> JavascriptInterfaces { get; } = new Dictionary<string, Java.Lang.Object>();

        /// <summary>Scripts run, in order.</summary>
        public List<string> Scripts { get; } = new List<string>();

        /// <summary>Sets the client.</summary>
        public void SetWebViewClient(WebViewClient client)
        {
            Client = client;
        }

        /// <summary>Makes an object reachable from JavaScript under a name.</summary>
        public void AddJavascriptInterface(Java.Lang.Object obj, string name)
        {
            JavascriptInterfaces[name] = obj;
        }

        /// <summary>Removes a JavaScript interface.</summary>
        public void RemoveJavascriptInterface(string name)
        {
            JavascriptInterfaces.Remove(name);
        }

        /// <summary>Runs a script in the page.</summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            Scripts.Add(script);
        }
    }
}
