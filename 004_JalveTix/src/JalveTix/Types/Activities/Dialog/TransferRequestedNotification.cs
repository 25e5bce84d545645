/*
 * Describes a requested transfer between an active and a held dialog contact as a domain event
 * with a start time.
 */
namespace JalveTix.Types.Activities.Dialog
{
    using JalveTix.Types.Event;

    public class TransferRequestedNotification : DomainEventBase
    {
        public TransferRequestedNotification() { }

        /// <summary>
        /// The base arguments match those of TransferMadeNotification and are keyed only on the
        /// active contact id. Two notifications with the same active id but different held ids
        /// therefore pass the same input to MakeHash.
        /// </summary>
        public TransferRequestedNotification(string activeDialogContactId, string heldDialogContactId,System.DateTime startTimeUTC)
            : base("TransferRequestedNotification", activeDialogContactId, MakeHash(activeDialogContactId))
        {
            this.ActiveDialogContactId = activeDialogContactId;
            this.HeldDialogContactId = heldDialogContactId;
            this.StartTimeUTC = startTimeUTC;
        }

        public System.DateTime StartTimeUTC { get; set; }
        public string ActiveDialogContactId { get; set; }
        public string HeldDialogContactId { get; set; }
    }
}
