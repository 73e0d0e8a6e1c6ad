/*
 * Wraps an IMemoryCache and stores each value under the caller's key prefixed with the simple name
 * of TValue, so key 42 for a User is kept as "User42". Set chooses expiry in this order: the
 * explicit absolute time, then the default from SetDefaultExpiry measured from now, then none.
 */
using System;
using Microsoft.Extensions.Caching.Memory;

namespace Aura.Common.Caching;

public class CacheManager<TKey, TValue>
{
    private readonly IMemoryCache _cache;
    /// <summary>
    /// Null until SetDefaultExpiry is called, and only Set reads it, so values written through the
    /// indexer never expire.
    /// </summary>
    private TimeSpan? _defaultExpiry;

    public CacheManager(IMemoryCache cache)
    {
        _cache = cache;
    }

    public void SetDefaultExpiry(TimeSpan defaultExpiry)
    {
        _defaultExpiry = defaultExpiry;
    }

    /// <summary>
    /// Returns default both for a missing key and for a stored default value; TryGet tells these
    /// two cases apart.
    /// </summary>
    public TValue? Get(TKey key)
    {
        var scopedKey = typeof(TValue).Name + key;
        
        return GetScoped(scopedKey);
    }
        
    private TValue? GetScoped(string scopedKey)
    {
        return _cache.TryGetValue(scopedKey, out TValue? value) ? value : default;
    }

    public bool TryGet(TKey key, out TValue? value)
    {
        var scopedKey = typeof(TValue).Name + key;
            
        return _cache.TryGetValue(scopedKey, out value);
    }

    public TValue Set(TKey key, TValue value, DateTimeOffset? absoluteExpiry)
    {
        var scopedKey = typeof(TValue).Name + key;
            
        if (absoluteExpiry is not null)
            return _cache.Set(scopedKey, value, (DateTimeOffset)absoluteExpiry);

        if (_defaultExpiry != null)
            return _cache.Set(scopedKey, value, (TimeSpan)_defaultExpiry);

        return SetScoped(scopedKey, value);
    }
        
    private TValue SetScoped(string scopedKey, TValue value)
    {
        return _cache.Set(scopedKey, value);
    }

    public TValue? this[TKey key]
    {
        get
        {
            var scopedKey = typeof(TValue).Name + key;

            return GetScoped(scopedKey);
        }
        set
        {
            var scopedKey = typeof(TValue).Name + key;

            SetScoped(scopedKey, value!);
        }
    }
}
