// Stand-in for Microsoft.AppCenter, .Analytics and .Crashes (not served here): written from this project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    /// <summary>
    /// App Center: the stand-in writes what it is given to standard output.
    /// </summary>
    public static class AppCenter
    {
        /// <summary>
        /// Starts the given App Center services.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            Console.WriteLine($"[appcenter] start {string.Join(", ", services.Select(service => service.Name))}");
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    /// <summary>
    /// App Center analytics: the stand-in writes each event to standard output.
    /// </summary>
    public static class Analytics
    {
        /// <summary>
        /// Records an event with its properties.
        /// </summary>
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            string details = properties == null ? string.Empty : " " + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            Console.WriteLine($"[analytics] {name}{details}");
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    /// <summary>
    /// App Center crash reports (started by type only).
    /// </summary>
    public static class Crashes
    {
    }
}
