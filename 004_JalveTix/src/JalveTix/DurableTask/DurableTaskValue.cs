/*
 * Plain carrier for a durable task's correlation id, meta, command type and data, and failure
 * count; From builds a new value from any IDurableTaskValue.
 */
using System.ComponentModel.DataAnnotations;

namespace JalveTix.DurableTask
{
	public class DurableTaskValue : IDurableTaskValue
    {
        public string CorrelationId { get; set; }
        public string Meta { get; set; }

        /// <summary>
        /// MemberBinderDispatcher or SagaType
        /// </summary>
        [StringLength(500)]
        public string CommandType { get; set; }


        /// <summary>
        /// Serialized Command
        /// </summary>
        public string CommandData { get; set; }

        public int FailuresCount { get; set; }


        /// <summary>
        /// Copies the four text fields and sets FailuresCount one higher than the source, so a
        /// source at 2 gives 3; the source is left unchanged.
        /// </summary>
        public static DurableTaskValue From(IDurableTaskValue item)
        {
            return new DurableTaskValue { 
                CorrelationId = item.CorrelationId, 
                Meta = item.Meta, 
                CommandType=item.CommandType,
                CommandData=item.CommandData,
                FailuresCount=item.FailuresCount+1
            };

        }

	}
}
