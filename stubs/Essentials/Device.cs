// Stand-in for Xamarin.Essentials (the served build throws off a phone): written from this project's callers.
using System;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The stand-in phone's description.
    /// </summary>
    public static class DeviceInfo
    {
        /// <summary>
        /// The phone's model name.
        /// </summary>
        public static string Model => "SelfCare stand-in phone";

        /// <summary>
        /// The operating system version, as text.
        /// </summary>
        public static string VersionString => "11";

        /// <summary>
        /// The operating system version.
        /// </summary>
        public static Version Version => new Version(VersionString + ".0");

        /// <summary>
        /// The operating system.
        /// </summary>
        public static DevicePlatform Platform => DevicePlatform.Android;

        /// <summary>
        /// The kind of device.
        /// </summary>
        public static DeviceIdiom Idiom => DeviceIdiom.Phone;
    }

    /// <summary>
    /// An operating system, by name.
    /// </summary>
    public readonly struct DevicePlatform
    {
        private readonly string _name;

        private DevicePlatform(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Android.
        /// </summary>
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        /// <inheritdoc/>
        public override string ToString() => _name ?? string.Empty;
    }

    /// <summary>
    /// A kind of device, by name.
    /// </summary>
    public readonly struct DeviceIdiom
    {
        private readonly string _name;

        private DeviceIdiom(string name)
        {
            _name = name;
        }

        /// <summary>
        /// A phone.
        /// </summary>
        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        /// <inheritdoc/>
        public override string ToString() => _name ?? string.Empty;
    }

    /// <summary>
    /// The stand-in phone's network: always online.
    /// </summary>
    public static class Connectivity
    {
        /// <summary>
        /// The current network access.
        /// </summary>
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }

    /// <summary>
    /// Network access levels.
    /// </summary>
    public enum NetworkAccess
    {
        /// <summary>Full internet access.</summary>
        Internet = 4
    }

    /// <summary>
    /// Opening other apps: the stand-in phone prints what it would open.
    /// </summary>
    public static class Launcher
    {
        /// <summary>
        /// Opens the URI in the app that handles it; true if one does.
        /// </summary>
        public static System.Threading.Tasks.Task<bool> TryOpenAsync(string uri)
        {
            Console.WriteLine($"[phone] open {uri}");
            return System.Threading.Tasks.Task.FromResult(true);
        }

        /// <summary>
        /// Opens the URI in the app that handles it; true if one does.
        /// </summary>
        public static System.Threading.Tasks.Task<bool> TryOpenAsync(Uri uri) => TryOpenAsync(uri.OriginalString);

        /// <summary>
        /// Opens the URI in the app that handles it.
        /// </summary>
        public static System.Threading.Tasks.Task OpenAsync(Uri uri) => TryOpenAsync(uri.OriginalString);
    }

    /// <summary>
    /// How a web page is opened.
    /// </summary>
    public enum BrowserLaunchMode
    {
        /// <summary>In the system's preferred browser.</summary>
        SystemPreferred
    }

    /// <summary>
    /// Opening web pages: the stand-in phone prints what it would open.
    /// </summary>
    public static class Browser
    {
        /// <summary>
        /// Opens the web page.
        /// </summary>
        public static System.Threading.Tasks.Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine($"[phone] browse {uri.OriginalString}");
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    /// <summary>
    /// The app as the phone knows it.
    /// </summary>
    public static class AppInfo
    {
        /// <summary>
        /// The installed app's version: here the version of the program the phone stand-in runs.
        /// </summary>
        public static Version Version =>
            System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0);

        /// <summary>
        /// Opens the phone's settings page of the app.
        /// </summary>
        public static void ShowSettingsUI()
        {
            Console.WriteLine("[phone] open app settings");
        }
    }
}
