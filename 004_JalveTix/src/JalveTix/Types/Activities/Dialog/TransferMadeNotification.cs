/*
 * Describes a transfer between two dialog contacts, an active one and a held one, as a domain
 * event with a start time. It also defines a separate one-flag result type.
 */
namespace JalveTix.Types.Activities.Dialog
{
    using JalveTix.Types.Event;

    public class TransferMadeNotification : DomainEventBase
    {
        public TransferMadeNotification() { }

        /// <summary>
        /// The base receives the event name, the active contact id and MakeHash of that id. The
        /// held id and the start time are stored only on this class, so they do not feed the hash.
        /// </summary>
        public TransferMadeNotification(string activeDialogContactId, string heldDialogContactId,System.DateTime startTimeUTC)
            : base("TransferMadeNotification", activeDialogContactId, MakeHash(activeDialogContactId))
        {
            this.ActiveDialogContactId = activeDialogContactId;
            this.HeldDialogContactId = heldDialogContactId;
            this.StartTimeUTC = startTimeUTC;
        }

        public System.DateTime StartTimeUTC { get; set; }
        public string ActiveDialogContactId { get; set; }
        public string HeldDialogContactId { get; set; }
        /// <summary>
        /// Neither constructor sets WasSuccessful, so it is false until assigned.
        /// </summary>
        public bool WasSuccessful { get; set; }
    }
    
    /// <summary>
    /// Wraps one bool. It has no parameterless constructor, so every instance must be given a
    /// result.
    /// </summary>
    public class TransferMadeResult
    {
        public bool Result { get; set; }

        public TransferMadeResult(bool result)
        {
            Result = result;
        }
    }
}
