/*
 * Holds pending background work items in a thread-safe first-in, first-out queue, with a semaphore
 * counting them so that consumers wait asynchronously until one is available. Each enqueue
 * releases the semaphore once, and each dequeue consumes one count before it takes an item.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Concurrent;

namespace Aura.Common.WebService.BackgroundTasks;

public class BackgroundTaskQueue<TDbContext, TReadOnlyDbContext> : IBackgroundTaskQueue<TDbContext, TReadOnlyDbContext>
    where TDbContext : DbContext
    where TReadOnlyDbContext : TDbContext
{
    public void QueueBackgroundWorkItem(
        Func<TDbContext, TReadOnlyDbContext, ILogger, IServiceScope, CancellationToken, Task> workItem)
    {
        if (workItem == null)
        {
            throw new ArgumentNullException(nameof(workItem));
        }

        _workItems.Enqueue(workItem);
        // Releasing after Enqueue means a woken waiter finds the item already queued.
        _signal.Release();
    }

    public async Task<Func<TDbContext, TReadOnlyDbContext, ILogger, IServiceScope, CancellationToken, Task>> DequeueAsync(CancellationToken cancellationToken)
    {
        // Cancellation while waiting throws OperationCanceledException before any item is taken.
        await _signal.WaitAsync(cancellationToken);
        _workItems.TryDequeue(out var workItem);

        return workItem;
    }

    private ConcurrentQueue<Func<TDbContext, TReadOnlyDbContext, ILogger, IServiceScope, CancellationToken, Task>> _workItems = new();
    /// <summary>
    /// Starts at zero, so DequeueAsync waits until the first item is queued.
    /// </summary>
    private SemaphoreSlim _signal = new(0);
}
