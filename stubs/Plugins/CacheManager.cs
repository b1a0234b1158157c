// Stand-in for CacheManager.Core (not served here): written from this project's callers.
using System;
using Microsoft.Extensions.Caching.Memory;

namespace CacheManager.Core
{
    /// <summary>
    /// Builds cache managers.
    /// </summary>
    public static class CacheFactory
    {
        /// <summary>
        /// A cache of objects configured by the settings action.
        /// </summary>
        public static ICacheManager<object> Build(Action<ConfigurationBuilderCachePart> settings)
        {
            ConfigurationBuilderCachePart part = new ConfigurationBuilderCachePart();
            settings(part);
            return new BaseCacheManager<object>();
        }
    }

    /// <summary>
    /// The configuration of a cache being built.
    /// </summary>
    public class ConfigurationBuilderCachePart
    {
        /// <summary>
        /// Keeps the items in Microsoft.Extensions.Caching.Memory's in-memory cache (the only
        /// store the stand-in has).
        /// </summary>
        public ConfigurationBuilderCachePart WithMicrosoftMemoryCacheHandle(bool isBackplaneSource = false)
        {
            return this;
        }
    }

    /// <summary>
    /// How an item expires.
    /// </summary>
    public enum ExpirationMode
    {
        /// <summary>Never.</summary>
        None,

        /// <summary>After a fixed time from when the expiration is set.</summary>
        Absolute,

        /// <summary>After a time without access.</summary>
        Sliding
    }

    /// <summary>
    /// An item of a cache, with its expiration.
    /// </summary>
    public class CacheItem<T>
    {
        /// <summary>
        /// An item that expires as the mode and timeout say.
        /// </summary>
        public CacheItem(string key, T value, ExpirationMode expiration, TimeSpan timeout)
        {
            Key = key ?? throw new ArgumentNullException(nameof(key));
            Value = value == null ? throw new ArgumentNullException(nameof(value)) : value;
            ExpirationMode = expiration;
            ExpirationTimeout = timeout;
        }

        /// <summary>
        /// The item's key.
        /// </summary>
        public string Key { get; }

        /// <summary>
        /// The item's value.
        /// </summary>
        public T Value { get; }

        /// <summary>
        /// How the item expires.
        /// </summary>
        public ExpirationMode ExpirationMode { get; }

        /// <summary>
        /// When the item expires.
        /// </summary>
        public TimeSpan ExpirationTimeout { get; }
    }

    /// <summary>
    /// A cache of values by key.
    /// </summary>
    public interface ICacheManager<TCacheValue>
    {
        /// <summary>
        /// Adds the value unless the key is already cached; true if added. It does not expire
        /// until Expire is called.
        /// </summary>
        bool Add(string key, TCacheValue value);

        /// <summary>
        /// Adds the item unless its key is already cached; true if added.
        /// </summary>
        bool Add(CacheItem<TCacheValue> item);

        /// <summary>
        /// Whether a live item is cached under the key.
        /// </summary>
        bool Exists(string key);

        /// <summary>
        /// The cached value as T, or T's default when nothing is cached.
        /// </summary>
        T Get<T>(string key);

        /// <summary>
        /// Sets a cached item's expiration.
        /// </summary>
        void Expire(string key, ExpirationMode mode, TimeSpan timeout);

        /// <summary>
        /// Removes the item; true if there was one.
        /// </summary>
        bool Remove(string key);

        /// <summary>
        /// Removes every item.
        /// </summary>
        void Clear();
    }

    /// <summary>
    /// A cache over Microsoft.Extensions.Caching.Memory's MemoryCache.
    /// </summary>
    public class BaseCacheManager<TCacheValue> : ICacheManager<TCacheValue>
    {
        private readonly MemoryCache _cache = new MemoryCache(new MemoryCacheOptions());
        private readonly object _lock = new object();

        /// <inheritdoc/>
        public bool Add(string key, TCacheValue value)
        {
            return Add(new CacheItem<TCacheValue>(key, value, ExpirationMode.None, TimeSpan.Zero));
        }

        /// <inheritdoc/>
        public bool Add(CacheItem<TCacheValue> item)
        {
            lock (_lock)
            {
                if (_cache.TryGetValue(item.Key, out _))
                {
                    return false;
                }

                Store(item.Key, item.Value, item.ExpirationMode, item.ExpirationTimeout);
                return true;
            }
        }

        /// <inheritdoc/>
        public bool Exists(string key)
        {
            return _cache.TryGetValue(key, out _);
        }

        /// <inheritdoc/>
        public T Get<T>(string key)
        {
            return _cache.TryGetValue(key, out object value) ? (T)value : default;
        }

        /// <inheritdoc/>
        public void Expire(string key, ExpirationMode mode, TimeSpan timeout)
        {
            lock (_lock)
            {
                if (_cache.TryGetValue(key, out object value))
                {
                    Store(key, (TCacheValue)value, mode, timeout);
                }
            }
        }

        /// <inheritdoc/>
        public bool Remove(string key)
        {
            lock (_lock)
            {
                bool existed = _cache.TryGetValue(key, out _);
                _cache.Remove(key);
                return existed;
            }
        }

        /// <inheritdoc/>
        public void Clear()
        {
            _cache.Clear();
        }

        private void Store(string key, TCacheValue value, ExpirationMode mode, TimeSpan timeout)
        {
            MemoryCacheEntryOptions options = new MemoryCacheEntryOptions();
            if (mode == ExpirationMode.Absolute)
            {
                options.AbsoluteExpirationRelativeToNow = timeout;
            }
            else if (mode == ExpirationMode.Sliding)
            {
                options.SlidingExpiration = timeout;
            }

            _cache.Set(key, (object)value, options);
        }
    }
}
