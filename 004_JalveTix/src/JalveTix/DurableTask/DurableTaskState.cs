/*
 * Lifecycle of a durable task; 0, the default value, is NOT_INITIATED.
 */
namespace JalveTix.DurableTask
{
    public enum DurableTaskState
    {
        NOT_INITIATED = 0,
        RUNNING = 1,
        COMPLETED = 2,
        FAILED = 3,
        DISPOSABLE = 4
    }
}
