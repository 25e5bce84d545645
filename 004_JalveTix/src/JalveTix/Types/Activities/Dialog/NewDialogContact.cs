/*
 * Serializable domain event announcing a new dialog contact within a dialog and an aggregate
 * dialog, with its channel, endpoints and an optional transaction id.
 */
using JalveTix.Types.Event;
using System;

namespace JalveTix.Types.Activities.Dialog
{
    [Serializable]
    public class NewDialogContact : DomainEventBase
    {
        /// <summary>
        /// The only constructor; transactionId defaults to null when omitted. It sets nine
        /// properties and passes the event name with the contact id and MakeHash of it to
        /// DomainEventBase. SourceCallGuid and DestinationCallGuid stay null until assigned.
        /// </summary>
        public NewDialogContact(string dialogContactId, string aggregateDialogId, string dialogId, string reason, DateTime startTimeUTC, string type, int channel, string from, string to, long? transactionId = null) :
            base("NewDialogContact", dialogContactId, MakeHash(dialogContactId))
        {
            Reason = reason;
            StartTimeUTC = startTimeUTC;
            Type = type;
            Channel = channel;
            From = from;
            To = to;
            AggregateDialogId = aggregateDialogId;
            DialogId = dialogId;
            TransactionId = transactionId;
        }

        public string DialogId
        {
            get;
            set;
        }

        public string AggregateDialogId
        {
            get;
            set;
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

        public string Type
        {
            get;
            set;
        }

        public int Channel
        {
            get;
            set;
        }

        public string From
        {
            get;
            set;
        }

        public string To
        {
            get;
            set;
        }

        public long? TransactionId
        {
            get;
            set;
        }

        /// <summary>
        /// Set only through this property, never by the constructor.
        /// </summary>
        public string SourceCallGuid
        {
            get; set;
        }

        public string DestinationCallGuid
        {
            get;
            set;
        }
    }
}
