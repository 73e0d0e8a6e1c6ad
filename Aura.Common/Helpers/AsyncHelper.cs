/*
 * Lets synchronous code call an async delegate and wait for it. Every overload starts the delegate
 * through one shared TaskFactory bound to the thread-pool scheduler, unwraps the Task<Task> that
 * StartNew returns, and blocks the calling thread until the inner task ends. It then returns the
 * result or rethrows the exception. The overloads differ only in how many arguments the lambda
 * captures and passes on: up to six for plain tasks and up to thirteen for tasks with a result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Aura.Common.Helpers;

public static class AsyncHelper
{
    /// <summary>
    /// TaskScheduler.Default is named explicitly because a factory without a scheduler uses
    /// TaskScheduler.Current, which inside another task may be a custom scheduler. On a pool thread
    /// the delegate runs with no SynchronizationContext, so its awaits resume on pool threads
    /// instead of posting back to the thread blocked below. Posting back would deadlock under a
    /// UI-style context. CancellationToken.None means the start cannot be cancelled.
    /// </summary>
    public static TaskFactory DefaultTaskFactory { get; } = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

    public static void RunSynchronously(Func<Task> func)
    {
        // Without Unwrap the wait would end as soon as func returned its task, not when that task
        // finished. GetAwaiter().GetResult() rethrows the original exception instead of wrapping
        // it in an AggregateException as Wait or Result would.
        DefaultTaskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
    }

    public static void RunSynchronously<T1>(Func<T1, Task> func, T1 t1)
    {
        // The caller evaluates the arguments and the closure captures them, so func sees the
        // values they had at the time of the call.
        DefaultTaskFactory.StartNew(() => func(t1)).Unwrap().GetAwaiter().GetResult();
    }

    public static void RunSynchronously<T1, T2>(Func<T1, T2, Task> func, T1 t1, T2 t2)
    {
        DefaultTaskFactory.StartNew(() => func(t1, t2)).Unwrap().GetAwaiter().GetResult();
    }

    public static void RunSynchronously<T1, T2, T3>(Func<T1, T2, T3, Task> func, T1 t1, T2 t2, T3 t3)
    {
        DefaultTaskFactory.StartNew(() => func(t1, t2, t3)).Unwrap().GetAwaiter().GetResult();
    }

    public static void RunSynchronously<T1, T2, T3, T4>(Func<T1, T2, T3, T4, Task> func, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4)).Unwrap().GetAwaiter().GetResult();
    }

    public static void RunSynchronously<T1, T2, T3, T4, T5>(Func<T1, T2, T3, T4, T5, Task> func, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
    {
        DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4, t5)).Unwrap().GetAwaiter().GetResult();
    }

    public static void RunSynchronously<T1, T2, T3, T4, T5, T6>(Func<T1, T2, T3, T4, T5, T6, Task> func, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6)
    {
        DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4, t5, t6)).Unwrap().GetAwaiter().GetResult();
    }

    /// <summary>
    /// The calling thread stays blocked until the inner task completes, so each call ties up that
    /// thread for the whole run.
    /// </summary>
    public static TResult RunSynchronously<TResult>(Func<Task<TResult>> func)
    {
        return DefaultTaskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, TResult>(Func<T1, Task<TResult>> func, T1 t1)
    {
        return DefaultTaskFactory.StartNew(() => func(t1)).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, T2, TResult>(Func<T1, T2, Task<TResult>> func, T1 t1, T2 t2)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2)).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, T2, T3, TResult>(Func<T1, T2, T3, Task<TResult>> func, T1 t1, T2 t2, T3 t3)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2, t3)).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, T2, T3, T4, TResult>(Func<T1, T2, T3, T4, Task<TResult>> func, T1 t1, T2 t2, T3 t3, T4 t4)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4)).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, T2, T3, T4, T5, TResult>(Func<T1, T2, T3, T4, T5, Task<TResult>> func, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4, t5)).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, T2, T3, T4, T5, T6, TResult>(Func<T1, T2, T3, T4, T5, T6, Task<TResult>> func, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4, t5, t6)).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, T2, T3, T4, T5, T6, T7, TResult>(Func<T1, T2, T3, T4, T5, T6, T7, Task<TResult>> func, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4, t5, t6, t7)).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, T2, T3, T4, T5, T6, T7, T8, TResult>(Func<T1, T2, T3, T4, T5, T6, T7, T8, Task<TResult>> func, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4, t5, t6, t7, t8)).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, T2, T3, T4, T5, T6, T7, T8, T9, TResult>(Func<T1, T2, T3, T4, T5, T6, T7, T8, T9, Task<TResult>> func, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4, t5, t6, t7, t8, t9)).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, TResult>(Func<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, Task<TResult>> func, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4, t5, t6, t7, t8, t9, t10)).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, TResult>(Func<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, Task<TResult>> func, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11)).Unwrap().GetAwaiter().GetResult();
    }

    public static TResult RunSynchronously<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, TResult>(Func<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, Task<TResult>> func, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11, T12 t12)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12)).Unwrap().GetAwaiter().GetResult();
    }

    /// <summary>
    /// This is the largest overload, at thirteen arguments. A delegate that needs more must capture
    /// them itself in a closure passed to the zero-argument form.
    /// </summary>
    public static TResult RunSynchronously<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, TResult>(Func<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, Task<TResult>> func, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9, T10 t10, T11 t11, T12 t12, T13 t13)
    {
        return DefaultTaskFactory.StartNew(() => func(t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12, t13)).Unwrap().GetAwaiter().GetResult();
    }
}
