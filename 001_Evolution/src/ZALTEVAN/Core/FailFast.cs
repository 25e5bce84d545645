/*
 * Fail-fast check over retry count, exception and time since the last failure, plus its factory.
 */
namespace ZALTEVAN.Core
{
    public delegate bool ShouldFailFastStrategy(int retryCount, System.Exception exception, System.TimeSpan since_last_failure);

    public delegate ShouldFailFastStrategy ShouldFailFastPolicy();
}
