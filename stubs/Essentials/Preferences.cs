// Stand-in for Xamarin.Essentials (the served build throws off a phone): written from this project's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The app's preferences, kept in preferences.json in the stand-in phone's data folder, so
    /// they outlive the process as they do on a phone.
    /// </summary>
    public static class Preferences
    {
        private static readonly KeyValueFile _store = new KeyValueFile("preferences.json");

        /// <summary>
        /// Whether a value is stored under the key.
        /// </summary>
        public static bool ContainsKey(string key) => _store.Get(key) != null;

        /// <summary>
        /// Removes the value stored under the key.
        /// </summary>
        public static void Remove(string key) => _store.Remove(key);

        /// <summary>
        /// The stored string, or defaultValue.
        /// </summary>
        public static string Get(string key, string defaultValue) => _store.Get(key) ?? defaultValue;

        /// <summary>
        /// The stored bool, or defaultValue.
        /// </summary>
        public static bool Get(string key, bool defaultValue) => bool.TryParse(_store.Get(key), out bool value) ? value : defaultValue;

        /// <summary>
        /// The stored int, or defaultValue.
        /// </summary>
        public static int Get(string key, int defaultValue) => int.TryParse(_store.Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;

        /// <summary>
        /// The stored long, or defaultValue.
        /// </summary>
        public static long Get(string key, long defaultValue) => long.TryParse(_store.Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : defaultValue;

        /// <summary>
        /// The stored date and time, or defaultValue.
        /// </summary>
        public static DateTime Get(string key, DateTime defaultValue) => long.TryParse(_store.Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? DateTime.FromBinary(value) : defaultValue;

        /// <summary>
        /// Stores a string; null removes the key.
        /// </summary>
        public static void Set(string key, string value) => _store.Set(key, value);

        /// <summary>
        /// Stores a bool.
        /// </summary>
        public static void Set(string key, bool value) => _store.Set(key, value.ToString());

        /// <summary>
        /// Stores an int.
        /// </summary>
        public static void Set(string key, int value) => _store.Set(key, value.ToString(CultureInfo.InvariantCulture));

        /// <summary>
        /// Stores a long.
        /// </summary>
        public static void Set(string key, long value) => _store.Set(key, value.ToString(CultureInfo.InvariantCulture));

        /// <summary>
        /// Stores a date and time.
        /// </summary>
        public static void Set(string key, DateTime value) => _store.Set(key, value.ToBinary().ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// SecureStorage of the stand-in phone: kept in secure_storage.json in its data folder (a
    /// phone would encrypt it with a device key; the stand-in has none).
    /// </summary>
    public static class SecureStorage
    {
        private static readonly KeyValueFile _store = new KeyValueFile("secure_storage.json");

        /// <summary>
        /// The stored value, or null.
        /// </summary>
        public static System.Threading.Tasks.Task<string> GetAsync(string key) => System.Threading.Tasks.Task.FromResult(_store.Get(key));

        /// <summary>
        /// Stores the value.
        /// </summary>
        public static System.Threading.Tasks.Task SetAsync(string key, string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            _store.Set(key, value);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Removes the value; true if there was one.
        /// </summary>
        public static bool Remove(string key) => _store.Remove(key);
    }

    /// <summary>
    /// A string-to-string store in one JSON file of the phone's data folder, read and written on
    /// every call so that every part of the app (and the widgets) sees the same values.
    /// </summary>
    internal sealed class KeyValueFile
    {
        private static readonly object _lock = new object();
        private readonly string _fileName;

        internal KeyValueFile(string fileName)
        {
            _fileName = fileName;
        }

        internal string Get(string key)
        {
            lock (_lock)
            {
                return Load().TryGetValue(key, out string value) ? value : null;
            }
        }

        internal void Set(string key, string value)
        {
            lock (_lock)
            {
                Dictionary<string, string> values = Load();
                if (value == null)
                {
                    values.Remove(key);
                }
                else
                {
                    values[key] = value;
                }

                Save(values);
            }
        }

        internal bool Remove(string key)
        {
            lock (_lock)
            {
                Dictionary<string, string> values = Load();
                bool removed = values.Remove(key);
                Save(values);
                return removed;
            }
        }

        private string FilePath => Path.Combine(Platform.DataFolder, _fileName);

        private Dictionary<string, string> Load()
        {
            string path = FilePath;
            return File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }

        private void Save(Dictionary<string, string> values)
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
