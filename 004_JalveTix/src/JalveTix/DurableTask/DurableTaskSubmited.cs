using System;
using JalveTix.Types;

namespace JalveTix.DurableTask
{
    /// <summary>Task Has Been Queued</summary>
    public class DurableTaskSubmited : DurableTaskEvent, IDurableTaskValue
    {
        /// <summary>
        /// Ex) ownerName of a  Message Queue - Enables the use of queues as priorities
        /// </summary>
        public string Topic { get; set; }

        /// <summary>
        /// Copied through IDurableTaskValue.
        /// </summary>
        public string Meta { get; set; }

        /// <summary>
        /// MemberBinderDispatcher or SagaType
        /// </summary>
        public string CommandType { get; set; }

        /// <summary>
        /// Serialized Command
        /// </summary>
        public string CommandData { get; set; }

        public int FailuresCount { get; set; }


        /// <summary>
        /// Gets a new Guid string when no id is given.
        /// </summary>
        public DurableTaskSubmited() { CorrelationId = Guid.NewGuid().ToString(); }
        /// <summary>
        /// Takes the id from the caller and clones the task fields.
        /// </summary>
        public DurableTaskSubmited(string correlationId, IDurableTaskValue task)
        {
            this.CopyFrom(task);
            CorrelationId = correlationId; //UUID - 36Chars
        }
    }
}
