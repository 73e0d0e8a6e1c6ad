/*
 * Declares the producer and consumer contract for background work: callers queue delegates that
 * receive both context types, a logger, a service scope and a cancellation token, and a consumer
 * awaits them one at a time.
 */
using System.Threading;
using Microsoft.EntityFrameworkCore;

namespace Aura.Common.WebService.BackgroundTasks;

public interface IBackgroundTaskQueue<TDbContext, TReadOnlyDbContext>
    where TDbContext : DbContext
    where TReadOnlyDbContext : TDbContext
{
    void QueueBackgroundWorkItem(
        Func<TDbContext, TReadOnlyDbContext, ILogger, IServiceScope, CancellationToken, Task> workItem);

    Task<Func<TDbContext, TReadOnlyDbContext, ILogger, IServiceScope, CancellationToken, Task>>
        DequeueAsync(CancellationToken cancellationToken);
}
