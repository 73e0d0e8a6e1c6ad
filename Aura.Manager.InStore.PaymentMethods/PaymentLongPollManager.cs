/*
 * Keeps the latest payment status for each integer key in memory and lets callers wait for it.
 * Poll returns at once if a status is stored; otherwise it adds a semaphore to the key's bag and
 * waits until SetResult stores a status and releases every semaphore it can take from that bag, or
 * until the timeout passes. Both dictionaries are shared by all callers, and a stored status stays
 * until ClearResult removes it.
 */
using System.Collections.Concurrent;
using IntegrationInterface.Payments;

namespace Aura.Manager.InStore.PaymentMethods;

/// <summary>
/// The key-only constructor leaves ResultAvailable false and Result at its default, so callers
/// check ResultAvailable before reading Result.
/// </summary>
public class PollResult<TKey, TValue>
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
    public TValue Result { get; }
}

public class PaymentLongPollManager
{
    private ConcurrentDictionary<int, PaymentStatus> results = new ConcurrentDictionary<int, PaymentStatus>();
    private ConcurrentDictionary<int, ConcurrentBag<SemaphoreSlim>> watchers = new ConcurrentDictionary<int, ConcurrentBag<SemaphoreSlim>>();

    public void SetResult(int key, PaymentStatus value)
    {
        results[key] = value;
        if (watchers.TryGetValue(key, out var watcherList))
            while (watcherList.TryTake(out var watcher))
                watcher.Release();
    }

    public void ClearResult(int key)
    {
        results.TryRemove(key, out _);
    }
    /// <summary>
    /// With the default of 15000 ms a caller waits at most 15 seconds. After a release the status
    /// is read again, so a ClearResult that runs in between gives a PollResult without a result.
    /// </summary>
    public async Task<PollResult<int, PaymentStatus>> Poll(int key, int? timeoutms = 15000)
    {
        if (results.TryGetValue(key, out var result))
            return new PollResult<int, PaymentStatus>(key, result);
        var watcherList = watchers.GetOrAdd(key, x => new ConcurrentBag<SemaphoreSlim>());
        var watcher = new SemaphoreSlim(0);
        watcherList.Add(watcher);
        // Looked up again now that the watcher is in the bag: a SetResult that ran between the
        // first lookup and the Add found no watcher to release.
        if (results.TryGetValue(key, out result))
            return new PollResult<int, PaymentStatus>(key, result);
        if (await watcher.WaitAsync(timeoutms.Value) && results.TryGetValue(key, out result))
            return new PollResult<int, PaymentStatus>(key, result);
        return new PollResult<int, PaymentStatus>(key);
    }
}
