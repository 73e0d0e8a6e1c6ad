/*
 * Base for cache managers that keep lists in an ICacheService. RemoveFromListAndAdd reads the
 * cached collection, removes the items that match, adds the new value if there is one, and writes
 * the collection back.
 */
namespace Aura.Common.WebService.Caching;

public abstract class BaseCacheManager<TValue>
{
    protected readonly ICacheService CacheService;

    protected BaseCacheManager(ICacheService cacheService, ILogger<BaseCacheManager<TValue>> logger)
    {
        Logger = logger;
        CacheService = cacheService;
    }

    protected ILogger<BaseCacheManager<TValue>> Logger { get; }

    protected async Task RemoveFromListAndAdd(string key, TValue? value, Func<TValue, bool> predicate)
    {
        var current = await CacheService.GetAsync<ICollection<TValue>>(key);
        // If nothing is cached under the key, nothing is created, so the value is not added.
        if (current == null)
        {
            return;
        }
        // The matches are copied to a list first so that the collection is not changed while Where
        // is still enumerating it.
        foreach (var item in current.Where(predicate).ToList())
        {
            current.Remove(item);
        }
        if (value != null)
        {
            current.Add(value);
        }
        await CacheService.SetAsync(key, current);
    }
}
