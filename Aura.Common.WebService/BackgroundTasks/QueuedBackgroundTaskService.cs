/*
 * Runs as a hosted background service that pulls work items from the queue in a loop and starts
 * each one on the thread pool without waiting for it to finish. Each item gets its own
 * dependency-injection scope, and both context types are resolved from that scope. A faulted item
 * is logged by a continuation, and a failure to start it is logged by the catch block.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Common.WebService.BackgroundTasks;

public class QueuedBackgroundTaskService<TDbContext, TReadOnlyDbContext> : BackgroundService
    where TDbContext : DbContext
    where TReadOnlyDbContext : TDbContext
{
    public IBackgroundTaskQueue<TDbContext, TReadOnlyDbContext> TaskQueue { get; }

    private readonly ILogger<QueuedBackgroundTaskService<TDbContext, TReadOnlyDbContext>> _logger;
    private readonly IServiceScopeFactory _scopeFactory;

    public QueuedBackgroundTaskService(IBackgroundTaskQueue<TDbContext, TReadOnlyDbContext> taskQueue,
        ILogger<QueuedBackgroundTaskService<TDbContext, TReadOnlyDbContext>> logger, IServiceScopeFactory scopeFactory)
    {
        TaskQueue = taskQueue;
        _logger = logger;
        _scopeFactory = scopeFactory;
    }

    protected override Task ExecuteAsync(CancellationToken stoppingToken)
    {
        return BackgroundProcessing(stoppingToken);
    }

    private async Task BackgroundProcessing(CancellationToken stoppingToken)
    {
        // Captured once so the log scope names the concrete closed generic service type.
        var thisType = GetType();
        while (!stoppingToken.IsCancellationRequested)
        {
            // Waits until an item is queued; a cancelled token throws here, outside the try, so
            // the exception leaves ExecuteAsync instead of ending the loop through the while
            // check.
            var workItem = await TaskQueue.DequeueAsync(stoppingToken);
            // Awaiting StartNew yields only the async lambda's inner task, so the loop moves on as
            // soon as the item has started.
            try
            {
                // Fire and forget; a work item that faults is logged when it ends
                var work = await Task.Factory.StartNew(async () =>
                {
                    // Disposed when the item's task ends, taking the contexts resolved from it
                    // with it.
                    using var scope = _scopeFactory.CreateScope();
                    var dbContext = scope.ServiceProvider.GetRequiredService<TDbContext>();
                    var readOnlyDbContext = scope.ServiceProvider.GetRequiredService<TReadOnlyDbContext>();
                    using var logScope = _logger.BeginScope(thisType);
                    await workItem(dbContext, readOnlyDbContext, _logger, scope, stoppingToken);
                }, stoppingToken, TaskCreationOptions.None, TaskScheduler.Default);
                // Unwraps the AggregateException to log the item's own exception, naming the
                // delegate's method and target object.
                _ = work.ContinueWith(t => _logger.LogError(t.Exception.InnerException, "Error occurred executing {workItemMethod} at {workItemTarget}",
                    workItem.Method, workItem.Target), TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception ex)
            {
                // Catches failures in starting the work, such as a start cancelled by the token.
                _logger.LogError(ex, "Error occurred executing {workItemMethod} at {workItemTarget}", workItem.Method,
                    workItem.Target);
            }
        }
    }

    public override Task StopAsync(CancellationToken stoppingToken)
    {
        return base.StopAsync(stoppingToken);
    }
}
