/*
 * Serializable domain event for a call that ended. It is keyed to the dialog contact id, which
 * goes to DomainEventBase together with MakeHash of that id.
 */
using JalveTix.Types.Event;
using System;

namespace JalveTix.Types.Activities.Dialog
{
    [Serializable]
    public class CallEnded : DomainEventBase
    {
        public CallEnded()
        {
        }

        /// <summary>
        /// The parameterless constructor above sets nothing. This one fills all four properties,
        /// and the hash handed to the base comes from the same contact id.
        /// </summary>
        public CallEnded(string dialogContactId, DateTime startTimeUTC, string reason, long transactionId, long callId)
            : base("CallEnded", dialogContactId, MakeHash(dialogContactId))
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
