using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace ZALTEVAN.Core
{
    /// <summary>
    /// Completed tasks and blocking waits taken outside the caller's SynchronizationContext.
    /// </summary>
    public static class Tasks
    {
        public static Task<T> FromResult<T>(T value)
        {
            return Task.FromResult(value);
        }

        public static Task<Nothing> FromResult()
        {
            return Task.FromResult(Nothing.Make());
        }

        /// <summary>
        /// Blocks for the result with no SynchronizationContext set, so continuations inside the
        /// task do not wait on the blocked caller's context. A fault is rethrown as the original
        /// exception, not wrapped in an AggregateException.
        /// </summary>
        public static T NoSCResult<T>(Task<T> task)
        {
            using (NoSynchronizationContextScope.Enter())
            {
                return task.GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// As NoSCResult, but gives up with a TimeoutException when the task is not done in time.
        /// </summary>
        public static T NoSCResultWithin<T>(Task<T> task, TimeSpan timeout)
        {
            using (NoSynchronizationContextScope.Enter())
            {
                bool completed;
                try
                {
                    completed = task.Wait(timeout);
                }
                catch (AggregateException)
                {
                    completed = true;
                }
                if (!completed)
                {
                    throw new TimeoutException(string.Format("Task not completed within {0}", timeout));
                }
                return task.GetAwaiter().GetResult();
            }
        }
    }

    /// <summary>
    /// Tasks already faulted with a given exception.
    /// </summary>
    public static class TaskFailed
    {
        public static Task<R> FromException<R>(Exception ex)
        {
            var tcs = new TaskCompletionSource<R>();
            tcs.SetException(ex);
            return tcs.Task;
        }

        public static Task<R> FromException<R, E>(E ex) where E : Exception
        {
            return FromException<R>(ex);
        }
    }

    /// <summary>
    /// Continuations on tasks. A faulted or cancelled antecedent passes its fault (the same
    /// exception objects) or cancellation on without running the continuation; Rescue is the one
    /// that handles faults.
    /// </summary>
    public static class TaskExtensions
    {
        public static Task<R> Then<T, R>(this Task<T> task, Func<T, R> next, TaskScheduler s = null)
        {
            var tcs = new TaskCompletionSource<R>();
            task.ContinueWith(t =>
            {
                if (PassOnFailure(t, tcs)) return;
                try
                {
                    tcs.TrySetResult(next(t.Result));
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, s ?? TaskScheduler.Default);
            return tcs.Task;
        }

        /// <summary>
        /// The continuation returns a task; the result is that task's outcome (unwrapped).
        /// </summary>
        public static Task<R> Then<T, R>(this Task<T> task, Func<T, Task<R>> next, TaskScheduler s = null)
        {
            var tcs = new TaskCompletionSource<R>();
            task.ContinueWith(t =>
            {
                if (PassOnFailure(t, tcs)) return;
                try
                {
                    PassOn(next(t.Result), tcs);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, s ?? TaskScheduler.Default);
            return tcs.Task;
        }

        public static Task Then(this Task task, Action next)
        {
            return task.Then(() => { next(); return Nothing.Make(); });
        }

        public static Task<R> Then<R>(this Task task, Func<R> next)
        {
            var tcs = new TaskCompletionSource<R>();
            task.ContinueWith(t =>
            {
                if (PassOnFailure(t, tcs)) return;
                try
                {
                    tcs.TrySetResult(next());
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
            return tcs.Task;
        }

        /// <summary>
        /// On a fault (or cancellation) the handler gets the exception unwrapped from the task's
        /// AggregateException, and its task becomes the result; a success passes through.
        /// </summary>
        public static Task<T> Rescue<T>(this Task<T> task, Func<Exception, Task<T>> handler)
        {
            var tcs = new TaskCompletionSource<T>();
            task.ContinueWith(t =>
            {
                if (t.Status == TaskStatus.RanToCompletion)
                {
                    tcs.TrySetResult(t.Result);
                    return;
                }
                try
                {
                    PassOn(handler(Unwrap(t)), tcs);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
            return tcs.Task;
        }

        /// <summary>
        /// Runs the action once the task ends, whatever the outcome, then passes the outcome on;
        /// an exception from the action replaces it.
        /// </summary>
        public static Task<T> Finally<T>(this Task<T> task, Action action)
        {
            var tcs = new TaskCompletionSource<T>();
            task.ContinueWith(t =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                    return;
                }
                PassOn(t, tcs);
            }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
            return tcs.Task;
        }

        public static T NoSCResult<T>(this Task<T> task)
        {
            return Tasks.NoSCResult(task);
        }

        public static T NoSCResultWithin<T>(this Task<T> task, TimeSpan timeout)
        {
            return Tasks.NoSCResultWithin(task, timeout);
        }

        /// <summary>
        /// The exception inside the AggregateException and TargetInvocationException wrappers
        /// (a wrapper holding several exceptions is kept).
        /// </summary>
        public static Exception GetOriginalException(this Exception ex)
        {
            while (true)
            {
                if (ex is AggregateException ae)
                {
                    var flat = ae.Flatten();
                    if (flat.InnerExceptions.Count != 1) return flat;
                    ex = flat.InnerExceptions[0];
                }
                else if (ex is TargetInvocationException && ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                else
                {
                    return ex;
                }
            }
        }

        private static bool PassOnFailure<R>(Task t, TaskCompletionSource<R> tcs)
        {
            if (t.IsFaulted)
            {
                tcs.TrySetException(t.Exception.InnerExceptions);
                return true;
            }
            if (t.IsCanceled)
            {
                tcs.TrySetCanceled();
                return true;
            }
            return false;
        }

        private static void PassOn<R>(Task<R> inner, TaskCompletionSource<R> tcs)
        {
            if (inner == null)
            {
                tcs.TrySetException(new InvalidOperationException("The continuation returned no task"));
                return;
            }
            inner.ContinueWith(t =>
            {
                if (PassOnFailure(t, tcs)) return;
                tcs.TrySetResult(t.Result);
            }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }

        private static Exception Unwrap(Task t)
        {
            if (t.IsFaulted)
            {
                var flat = t.Exception.Flatten();
                return flat.InnerExceptions.Count == 1 ? flat.InnerExceptions[0] : flat;
            }
            try
            {
                // Cancelled: the awaiter rethrows the stored OperationCanceledException.
                t.GetAwaiter().GetResult();
                return new TaskCanceledException(t);
            }
            catch (Exception ex)
            {
                return ex;
            }
        }
    }
}
