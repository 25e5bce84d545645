using System;
using JalveTix.Types;

namespace JalveTix.DurableTask
{
	public class DurableTaskHasBeenScheduled : DurableTaskEvent, IDurableTaskValue
    {
        /// <summary>
        /// Ex) ownerName of a  Message Queue - Enables the use of queues as priorities
        /// </summary>
        public string Topic { get; set; }

        public string Meta { get; set; }


        /// <summary> MemberBinderDispatcher or SagaType </summary>
        public string CommandType { get; set; }
        /// <summary> Serialized Command </summary>
        public string CommandData { get; set; }
        /// <summary> When This Item should be dequeued </summary>
        public DateTime Scheduled_UTCDatetime { get; set; }
        /// <summary>
        /// Copied with the other task fields.
        /// </summary>
        public int FailuresCount { get; set; }


        /// <summary>
        /// With no arguments the task gets a new id and is due now, in UTC.
        /// </summary>
        public DurableTaskHasBeenScheduled() {
            CorrelationId = Guid.NewGuid().ToString();
            Scheduled_UTCDatetime = DateTime.UtcNow;
        }
        public DurableTaskHasBeenScheduled(string correlationId, DurableTaskValue task, DateTime when)
        {
            this.CopyFrom(task);
            CorrelationId = correlationId;
            // Converted to UTC, so a local time still schedules correctly.
            Scheduled_UTCDatetime = when.ToUniversalTime();
        }
    }
}
