/*
 * Declares an asynchronous key-value cache offering get-or-compute, set with optional absolute
 * expiry, single-key removal, pattern-based deletion and a flag for bypassing cached reads.
 */
namespace Aura.Common.WebService.Caching;

public interface ICacheService
{
    public bool BypassCacheForGet { get; set; }
    Task<TValue> GetOrDefaultAsync<TValue>(string key, Func<Task<TValue>> defaultValueDelegate, TimeSpan? absoluteExpiryRelativeToNow = default);

    Task<TValue> GetAsync<TValue>(string key);

    /// <summary>
    /// Expiry here is given in whole minutes, unlike the TimeSpan taken by GetOrDefaultAsync.
    /// </summary>
    Task SetAsync<TValue>(string key, TValue value, int? absoluteExpiryRelativeToNowInMinutes = default);

    Task RemoveAsync(string key);

    Task DeleteKeysAsync(string pattern);
}
