/*
 * Tests three pieces of Aura.Common.WebService. The queued background task service must log a work
 * item that fails after an await. LongPollManager must remove its watchers once polls end, whether
 * they time out or get a result. CommaSeparatedIntArrayModelBinder must bind a comma-separated
 * query value to an int?[].
 */
using System.Collections;
using System.Globalization;
using System.Reflection;
using Aura.Common.WebService.BackgroundTasks;
using Aura.Common.WebService.LongPolling;
using Aura.Common.WebService.ModelBinders;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;

namespace Aura.Tests.Libraries;

public class WebServiceTests
{
    private class Db : DbContext { }
    /// <summary>
    /// Both context types only fill the generic parameters of the queue and the service.
    /// </summary>
    private class ReadOnlyDb : Db { }

    /// <summary>
    /// Completes Error with the first exception logged at Error level; TrySetResult ignores later
    /// ones.
    /// </summary>
    private class ErrorLog : ILogger<QueuedBackgroundTaskService<Db, ReadOnlyDb>>
    {
        public TaskCompletionSource<Exception> Error { get; } = new();
        public IDisposable BeginScope<TState>(TState state) => null;
        public bool IsEnabled(LogLevel logLevel) => true;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (logLevel == LogLevel.Error) Error.TrySetResult(exception);
        }
    }

    [Fact]
    public async Task QueuedWorkItemThatFailsAfterAnAwaitIsLogged()
    {
        // Both contexts are registered as scoped so the service can resolve them through the scope
        // factory.
        var scopes = new Microsoft.Extensions.DependencyInjection.ServiceCollection().AddScoped<Db>().AddScoped<ReadOnlyDb>().BuildServiceProvider().GetRequiredService<IServiceScopeFactory>();
        var queue = new BackgroundTaskQueue<Db, ReadOnlyDb>();
        var log = new ErrorLog();
        var service = new QueuedBackgroundTaskService<Db, ReadOnlyDb>(queue, log, scopes);
        // Task.Yield makes the exception surface only when the returned task is awaited, not
        // during the call, so the test shows the service awaits the work item and logs its
        // failure.
        queue.QueueBackgroundWorkItem(async (_, _, _, _, _) => { await Task.Yield(); throw new InvalidOperationException("query failed"); });

        await service.StartAsync(default);
        // The five-second limit fails the test instead of hanging it if nothing is logged.
        var logged = await log.Error.Task.WaitAsync(TimeSpan.FromSeconds(5));
        await service.StopAsync(default);

        Assert.Equal("query failed", logged.Message);
    }

    [Fact]
    public async Task PollsThatEndLeaveNoWatcherBehind()
    {
        var manager = new LongPollManager<int, string>();
        // Reads the private watchers field by reflection; the field name must match the manager's
        // field.
        var watchers = (IEnumerable)typeof(LongPollManager<int, string>).GetField("watchers", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(manager)!;

        // Key 7 never gets a result, so the poll returns after its 10 ms timeout with
        // ResultAvailable false.
        Assert.False((await manager.Poll(7, 10)).ResultAvailable);
        var waiting = manager.Poll(8, 5000);
        // SetResult on key 8 wakes the poll already waiting on it.
        manager.SetResult(8, "done");

        Assert.Equal("done", (await waiting).Result);
        // Both the timed-out poll and the answered poll must have removed their entries.
        Assert.Empty(watchers);
    }

    [Fact]
    public async Task CommaSeparatedValueBindsToNullableIntArray()
    {
        // The space after the comma must not stop "2" from binding.
        var query = new QueryCollection(new Dictionary<string, StringValues> { ["ids"] = "1, 2" });
        var context = new DefaultModelBindingContext
        {
            ModelMetadata = new EmptyModelMetadataProvider().GetMetadataForType(typeof(int?[])),
            ModelName = "ids",
            ModelState = new ModelStateDictionary(),
            ValueProvider = new QueryStringValueProvider(BindingSource.Query, query, CultureInfo.InvariantCulture),
        };

        await new CommaSeparatedIntArrayModelBinder().BindModelAsync(context);

        Assert.Equal(new int?[] { 1, 2 }, (int?[])context.Result.Model);
    }
}
