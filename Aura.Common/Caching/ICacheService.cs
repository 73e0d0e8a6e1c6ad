/*
 * Defines an asynchronous string-keyed cache with reads that use a fallback loader or report
 * availability, writes with expiry in minutes, removal by key or pattern, and counter increments.
 */
using System;
using System.Threading.Tasks;

namespace Aura.Common.Caching;

public interface ICacheService
{
    bool BypassCacheForGet { get; set; }

    Task<TValue?> GetOrDefaultAsync<TValue>(string key, Func<Task<TValue?>> defaultValueDelegate, TimeSpan? absoluteExpiryRelativeToNow = null);
    Task<TValue?> GetAsync<TValue>(string key);
    Task<(bool available, TValue? value)> GetWithAvailabilityAsync<TValue>(string key);
    Task SetAsync<TValue>(string key, TValue? value, int? absoluteExpiryRelativeToNowInMinutes = null);
    Task RemoveAsync(string key);
    Task DeleteKeysAsync(string pattern);
    Task<long> IncrementAsync(string key, Func<Task<long>> initializer);
}
