// Stand-in for Prism.Forms (not served here): written from this project's callers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Prism.Navigation
{
    /// <summary>
    /// The values handed to the pages of a navigation: the ones the caller passes and the
    /// "?a=b" query of the navigated segment.
    /// </summary>
    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        /// <summary>
        /// Adds a value under the key.
        /// </summary>
        void Add(string key, object value);

        /// <summary>
        /// Whether a value is stored under the key.
        /// </summary>
        bool ContainsKey(string key);

        /// <summary>
        /// The first value stored under the key, or null.
        /// </summary>
        object this[string key] { get; }
    }

    /// <summary>
    /// Navigation values in the order they were added.
    /// </summary>
    public class NavigationParameters : INavigationParameters
    {
        private readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// Empty parameters.
        /// </summary>
        public NavigationParameters()
        {
        }

        /// <summary>
        /// Parameters read from a query ("a=b&amp;c=d", with or without the leading '?'); the
        /// values are strings.
        /// </summary>
        public NavigationParameters(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                return;
            }

            foreach (string pair in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                string key = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
                Add(Uri.UnescapeDataString(key), Uri.UnescapeDataString(value));
            }
        }

        /// <inheritdoc/>
        public object this[string key]
        {
            get
            {
                foreach (KeyValuePair<string, object> entry in _entries)
                {
                    if (entry.Key == key)
                    {
                        return entry.Value;
                    }
                }

                return null;
            }
        }

        /// <inheritdoc/>
        public void Add(string key, object value)
        {
            _entries.Add(new KeyValuePair<string, object>(key, value));
        }

        /// <inheritdoc/>
        public bool ContainsKey(string key)
        {
            return _entries.Exists(entry => entry.Key == key);
        }

        /// <inheritdoc/>
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
