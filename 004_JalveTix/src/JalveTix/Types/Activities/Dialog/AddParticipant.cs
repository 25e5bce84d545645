/*
 * Event recording that one dialog contact became related to another at a given time. The
 * constructor passes the event name and the first contact's id, plus a MakeHash value of that id,
 * to DomainEventBase.
 */
using JalveTix.Types.Event;
using System;

namespace JalveTix.Types.Activities.Dialog
{
    [Serializable]
    public class AddParticipant : DomainEventBase
    {
        public AddParticipant()
        {
        }

        public AddParticipant(string dialogContactId, DateTime when, string relatedDialogContactId)
            :base("AddParticipant", dialogContactId, MakeHash(dialogContactId))
        {
            RelationEstablishedOn = when;
            RelatedDialogContactId = relatedDialogContactId;
        }

        public DateTime RelationEstablishedOn
        {
            get;
            set;
        }

        public string RelatedDialogContactId
        {
            get;
            set;
        }
    }
}
