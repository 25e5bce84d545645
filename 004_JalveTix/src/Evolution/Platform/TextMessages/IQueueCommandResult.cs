/*
 * The outcome of queueing: a success flag, document and transaction ids, and a nullable expected
 * wait and queue position.
 */
using System;

namespace Evolution.Platform.TextMessages
{
    public interface IQueueCommandResult
    {
        bool IsSuccess { get; set; }
        long DocumentId { get; set; }
        TimeSpan? ExpectedWaitTime { get; set; }
        long? QueuePosition { get; set; }
        long TransactionId { get; set; }

    }
}
