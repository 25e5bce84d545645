/*
 * Delegates that decide retries with an out delay, plus a policy that produces them.
 */
using System;

namespace Retryable
{
    public delegate bool ShouldRetry(int retryCount, System.Exception exception, out TimeSpan delay);
    public delegate ShouldRetry RetryPolicy();
    
}
