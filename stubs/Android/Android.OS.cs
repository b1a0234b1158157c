// Stand-in for Android.OS of Mono.Android (not served here): written from the Android head's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.StandIn;

namespace Android.OS
{
    /// <summary>
    /// A map of keys to values.
    /// </summary>
    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// An empty bundle.
        /// </summary>
        public Bundle()
        {
        }

        /// <summary>
        /// An empty bundle sized for a number of values.
        /// </summary>
        public Bundle(int capacity)
        {
        }

        /// <summary>
        /// A copy of a bundle.
        /// </summary>
        public Bundle(Bundle other)
        {
            foreach (KeyValuePair<string, object> pair in other._values)
            {
                _values[pair.Key] = pair.Value is int[] array ? (int[])array.Clone() : pair.Value;
            }
        }

        /// <summary>
        /// Sets a string.
        /// </summary>
        public void PutString(string key, string value)
        {
            _values[key] = value;
        }

        /// <summary>
        /// A string, or null.
        /// </summary>
        public string GetString(string key)
        {
            return Get(key) as string;
        }

        /// <summary>
        /// An int array, or null.
        /// </summary>
        public int[] GetIntArray(string key)
        {
            return Get(key) as int[];
        }

        /// <summary>
        /// A value of any kind, or null.
        /// </summary>
        public object Get(string key)
        {
            return key != null && _values.TryGetValue(key, out object value) ? value : null;
        }

        /// <summary>
        /// Whether a key is there.
        /// </summary>
        public bool ContainsKey(string key)
        {
            return key != null && _values.ContainsKey(key);
        }

        /// <summary>
        /// The keys.
        /// </summary>
        public ICollection<string> KeySet()
        {
            return _values.Keys.ToList();
        }

        /// <summary>
        /// The number of values.
        /// </summary>
        public int Size()
        {
            return _values.Count;
        }

        /// <summary>
        /// Sets a value of any kind.
        /// </summary>
        public void Put(string key, object value)
        {
            _values[key] = value;
        }

        /// <summary>
        /// A value as text.
        /// </summary>
        public static string Show(object value)
        {
            return value is int[] array ? "[" + string.Join(",", array) + "]" : $"{value}";
        }

        /// <summary>
        /// The bundle in short.
        /// </summary>
        public override string ToString()
        {
            return "Bundle[{" + string.Join(", ", _values.Select(p => $"{p.Key}={Show(p.Value)}")) + "}]";
        }
    }

    /// <summary>
    /// Platform version codes.
    /// </summary>
    public enum BuildVersionCodes
    {
        /// <summary>Android 14, the stand-in phone's version.</summary>
        UpsideDownCake = 34
    }

    /// <summary>
    /// The build of the phone.
    /// </summary>
    public static class Build
    {
        /// <summary>
        /// The platform version.
        /// </summary>
        public static class VERSION
        {
            /// <summary>
            /// The SDK level of the stand-in phone.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
        }
    }

    /// <summary>
    /// Storage settings.
    /// </summary>
    public static class Environment
    {
        /// <summary>
        /// The documents folder type.
        /// </summary>
        public static string DirectoryDocuments => "Documents";

        /// <summary>
        /// The state "mounted".
        /// </summary>
        public static string MediaMounted => "mounted";

        /// <summary>
        /// The external storage state: the stand-in phone's storage is always mounted.
        /// </summary>
        public static string ExternalStorageState => MediaMounted;
    }

    /// <summary>
    /// The app's process.
    /// </summary>
    public static class Process
    {
        /// <summary>
        /// The process id.
        /// </summary>
        public static int MyPid()
        {
            return System.Environment.ProcessId;
        }

        /// <summary>
        /// Kills a process; for the app's own, the stand-in phone ends the app.
        /// </summary>
        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
            {
                Phone.Kill();
            }
        }
    }

    /// <summary>
    /// A thread's message loop.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        private static readonly Looper _main = new Looper();

        private Looper()
        {
        }

        /// <summary>
        /// The main thread's loop.
        /// </summary>
        public static Looper MainLooper => _main;

        /// <summary>
        /// The calling thread's loop: the main loop on the UI thread, none elsewhere.
        /// </summary>
        public static Looper MyLooper()
        {
            return Phone.Ui.IsOnLoop ? _main : null;
        }
    }
}
