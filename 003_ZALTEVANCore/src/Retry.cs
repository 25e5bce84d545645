/*
 * Wraps a service call in a filter that calls the service again whenever it fails, for as long as
 * a retry strategy allows. The policy is a factory that makes a new strategy for each request. On
 * each failure, the strategy is given the running retry count and the exception and returns
 * whether to try again and how long to wait. The two counted constructors build such policies, one
 * with no delay and one with a table of delays, and a fixed limit of 20 retries applies in every
 * case.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALTEVAN.Core.Logging;
using System.Linq;

namespace ZALTEVAN.Core
{
    /// <summary>
    /// Performs a retry any time a service generates an exception
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="R"></typeparam>
    public class Retry<T, R> : Filter<T, R, T, R>
    {
        private ShouldRetryPolicy _should_retry;

        public Retry(int inmediate_retries)
        {
            // Always zero delay; with inmediate_retries = 2, retries 1 and 2 go ahead and retry 3
            // is refused, so the service is called at most three times.
            _should_retry = new ShouldRetryPolicy(() => new ShouldRetryStrategy( delegate  (int retryCount, Exception exception, out TimeSpan delay)
                                                                                    {
                                                                                        delay = TimeSpan.FromMilliseconds(0);
                                                                                        if (retryCount > inmediate_retries)
                                                                                            return false;
                                                                                        else return true;
                                                                                    }));
        }

        /// <summary>
        /// The delay for retry n is delays[n - 1], with n held between 1 and the table length, so
        /// the last delay repeats once the table runs out.
        /// </summary>
        public Retry(int retries, TimeSpan[] delays)
        {
            _should_retry = new ShouldRetryPolicy(() => new ShouldRetryStrategy(delegate(int retryCount, Exception exception, out TimeSpan delay)
                                                                                {
                                                                                    var count = delays.Count();
                                                                                    var index = retryCount;
                                                                                    if (index < 1)
                                                                                        index = 1;
                                                                                    // Example: retries = 3 and delays [100 ms, 1 s] give
                                                                                    // 100 ms before retry 1 and 1 s before retries 2 and
                                                                                    // 3; retry 4 is refused.
                                                                                    if (index >= count)
                                                                                        index = count;

                                                                                    delay = delays[index - 1];

                                                                                    if (retryCount > retries)
                                                                                        return false; // we already did it n times
                                                                                    else return true;
                                                                                }));
        }

        public Retry(ShouldRetryPolicy should_retry_policy)
        {
            _should_retry = should_retry_policy;
        }

        public Task<R> Apply(T req, IService<T, R> service)
        {
            // A new strategy per request, so any state a strategy keeps is not shared between
            // requests.
            var retry_strategy = _should_retry();
            return dispatch(req, service, retry_strategy, 0);
        }

        private Task<R> dispatch(T req, IService<T, R> service, ShouldRetryStrategy retry_strategy, int count)
        {
            var tsk = service.Apply(req);

            return tsk.Rescue(ex =>
            {
                TimeSpan time;
                // The count is raised before asking, so the first failure is reported as retry 1.
                var is_already_supposed_to_retry = retry_strategy(++count, ex, out time);
                if (is_already_supposed_to_retry)
                {
                    // Hard limit regardless of the strategy: the 21st approved retry throws
                    // instead of calling the service again.
                    if (count > 20)
                    {
                        throw new Exception("Retry too many retryes! aborting");
                    }

                    Thread.Sleep(time); // yes, every thread will sleep resolving the *next* call. Even so, the retry policy has already been asked
                    
                    // Called again with the same strategy and the raised count, so the count keeps
                    // growing across every attempt for this request.
                    return dispatch(req, service, retry_strategy, count);
                }
                else
                {
                     // Rescue hands over the exception already unwrapped from the task's
                     // aggregate wrapper, so it is passed on as it is (not its cause).
                     return TaskFailed.FromException<R>(ex);    // throw prev ex
                }
            });           
        }

        public void Dispose()
        {
        }
    }

}
