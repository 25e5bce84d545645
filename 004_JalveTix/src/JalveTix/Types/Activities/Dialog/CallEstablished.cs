/*
 * Serializable domain event for a call that was established, carrying the transaction, call and
 * contact ids along with a start time and reason.
 */
using JalveTix.Types.Event;
using System;

namespace JalveTix.Types.Activities.Dialog
{
    [Serializable]
    public class CallEstablished : DomainEventBase
    {
        public CallEstablished()
        {
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one names the event and passes the dialog
        /// contact id and MakeHash of it to DomainEventBase. It then sets all five properties.
        /// </summary>
        public CallEstablished(string dialogContactId, DateTime startTimeUTC, string reason, long transactionId, long callId, long contactId)
            : base("CallEstablished", dialogContactId, MakeHash(dialogContactId))
        {
            Reason = reason;
            StartTimeUTC = startTimeUTC;
            TransactionId = transactionId;
            CallId = callId;
            ContactId = contactId;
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

        public long ContactId
        {
            get;
            set;
        }
    }
}
