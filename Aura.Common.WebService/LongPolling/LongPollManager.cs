using System.Collections.Concurrent;

namespace Aura.Common.WebService.LongPolling;
/// <summary>
/// Lets pollers wait on a key until SetResult supplies its value. Results stay until ClearResult
/// removes them, so later polls return at once.
/// </summary>
public class LongPollManager<TKey, TValue> 
{
    private ConcurrentDictionary<TKey, TValue> results = new ConcurrentDictionary<TKey, TValue>();
    private ConcurrentDictionary<TKey, ConcurrentBag<SemaphoreSlim>> watchers = new ConcurrentDictionary<TKey, ConcurrentBag<SemaphoreSlim>>();

    /// <summary>
    /// SetResult sets the value for the provided key. If any watchers are present, they will be unblocked.
    /// </summary>
    /// <param name="key">The key for the task. This is used by <see cref="Poll"/></param>
    public void SetResult(TKey key, TValue value)
    {
        results[key] = value;
        // This lock pairs with the registration in Poll. A watcher is either registered before
        // this removal and released, or it finds the result on its second look-up.
        lock (watchers)
        {
            if (watchers.TryRemove(key, out var keyWatchers))
            {
                while (keyWatchers.TryTake(out var watcher))
                {
                    watcher.Release();
                }
            }
        }
    }

    /// <summary>
    /// ClearResult clears the the provided key from the result dictionary. This method is useful for
    /// removing entries from the dictionary to prevent the buildup of unused keys.
    /// 
    /// As this method doesn't touch the watchers, there is no side-effects with current watchers.
    /// </summary>
    /// <param name="key">The key for the task. This is used by <see cref="Poll"/></param>

    public void ClearResult(TKey key)
    {
        results.TryRemove(key, out _);
    }

    /// <summary>
    /// Poll for the results by the provided key. If the result is not available, the caller will be blocked until it's
    /// available or until the timeout is reached. If there are no results available due to a timeout, that will be returned in <see cref="PollResult.ResultAvailable"/>.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="timeoutms">Timeout in milliseconds before returning</param>
    /// <returns></returns>
    public async Task<PollResult<TKey,TValue>> Poll(TKey key, int? timeoutms = 15000)
    {
        SemaphoreSlim? watcher = null;
        if (results.TryGetValue(key, out TValue? value))
        {
            return new PollResult<TKey,TValue>(key, value);
        }
        ConcurrentBag<SemaphoreSlim> keyWatchers;
        lock (watchers)
        {
            // SetResult may have run since the look-up above, and would then have found no watcher
            if (results.TryGetValue(key, out value))
            {
                return new PollResult<TKey,TValue>(key, value);
            }
            keyWatchers = watchers.GetOrAdd(key, (x) => new ConcurrentBag<SemaphoreSlim>());
            watcher = new SemaphoreSlim(0);
            keyWatchers.Add(watcher);
        }

        // A release with no stored result, e.g. ClearResult ran in between, is treated like a
        // timeout. A null timeoutms throws here.
        if (await watcher.WaitAsync(timeoutms!.Value) && results.TryGetValue(key, out value))
        {
            return new PollResult<TKey,TValue>(key, value);
        }

        lock (watchers)
        {
            // The watcher leaves its key's bag, and an empty bag leaves the watchers
            var otherWatchers = keyWatchers.Where(x => x != watcher).ToList();
            // ConcurrentBag has no Remove, so the bag is rebuilt without this watcher.
            keyWatchers.Clear();
            otherWatchers.ForEach(keyWatchers.Add);
            if (keyWatchers.IsEmpty)
            {
                // Removes the key only while it still maps to this same bag.
                watchers.TryRemove(new KeyValuePair<TKey, ConcurrentBag<SemaphoreSlim>>(key, keyWatchers));
            }
        }

        return new PollResult<TKey,TValue>(key);
    }

}

public class PollResult<TKey,TValue>
{
    public PollResult(TKey key)
    {
        Key = key;
    }
    public PollResult(TKey key, TValue result)
    {
        ResultAvailable = true;
        Key = key;
        Result = result;
    }

    public bool ResultAvailable { get; }
    public TKey Key { get; }
    public TValue? Result { get; }
}
