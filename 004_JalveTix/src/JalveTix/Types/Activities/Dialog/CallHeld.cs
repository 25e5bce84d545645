/*
 * Serializable domain event for a call put on hold, carrying the transaction and call ids with a
 * start time and reason.
 */
using JalveTix.Types.Event;
using System;

namespace JalveTix.Types.Activities.Dialog
{

    [Serializable]
    public class CallHeld : DomainEventBase
    {
        public CallHeld()
        {
        }

        /// <summary>
        /// Passes the event name, the contact id and MakeHash of it to DomainEventBase, then sets
        /// all four properties. The parameterless constructor sets none of them.
        /// </summary>
        public CallHeld(string dialogContactId, DateTime startTimeUTC, string reason, long transactionId, long callId)
            : base("CallHeld", dialogContactId, MakeHash(dialogContactId))
        {
            Reason = reason;
            StartTimeUTC = startTimeUTC;
            TransactionId = transactionId;
            CallId = callId;
        }

        public DateTime StartTimeUTC
        {
            get;
            set;
        }

        public string Reason
        {
            get;
            set;
        }

        public long TransactionId
        {
            get;
            set;
        }

        public long CallId
        {
            get;
            set;
        }
    }
}
