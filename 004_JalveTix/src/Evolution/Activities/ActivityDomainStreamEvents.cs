/*
 * Marks three transaction event types from the JalveTix types library as activity events through
 * IActivityEvent. ActivityRelatedEvent wraps any such event with its activity id, the server
 * instance and an optional UTC time.
 */
using System;
using JalveTix.Types.Transaction;

namespace Evolution.Activities
{
	public class TransactionStartedDTO : TransactionStarted, IActivityEvent 
	{
	}

	public class TransactionDeliveredFromQueueToAgentDTO : TransactionDeliveredFromQueueToAgent, IActivityEvent 
	{
	}

	public class TransactionClosedDTO : TransactionClosed, IActivityEvent 
	{
	}

	public class ActivityRelatedEvent
	{
		public string ActivityId { get; set; }
		public string ServerInstance { get; set; }
        public System.Nullable<DateTimeOffset> OnUtcDateTime { get; set; } 
        public object ActivityEvent { get; set; }
    }
}
