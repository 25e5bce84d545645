/*
 * Serializable domain event linking one dialog contact id to a new one. The first id goes to
 * DomainEventBase with MakeHash of it, and the new id is kept in NewDialogContactId.
 */
using JalveTix.Types.Event;
using System;

namespace JalveTix.Types.Activities.Dialog
{
    [Serializable]
    public class DialogContactLinkedTo : DomainEventBase
    {
        public DialogContactLinkedTo()
        {
        }

        public DialogContactLinkedTo(string dialogContactId, string newDialogContactId)
            :base("DialogContactLinkedTo", dialogContactId, MakeHash(dialogContactId))
        {
            NewDialogContactId = newDialogContactId;
        }

        public string NewDialogContactId
        {
            get;
            set;
        }
    }
}
