/*
 * Serializable event wrapping an UpdateUserCommand, with the updated user id copied out of it and
 * a fresh GUID string as its identifier.
 */
using System;
using JalveTix.Types.Event;


namespace JalveTix.Types.Admin.Commands
{
    [Serializable]
    public class UserUpdatedEvent : IDomainEvent
    {
        public string Identifier { get; set; }

        public long RequesterUserId { get; set; }

        public long UserId { get; set; }

        public UpdateUserCommand UpdateUserCommand { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design",
            "CA1062:Validate arguments of public methods", MessageId = "0"), System.Diagnostics.CodeAnalysis.SuppressMessage(
                "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public UserUpdatedEvent()
        {

        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
                "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public UserUpdatedEvent(UpdateUserCommand changed)
        {
            Identifier = Guid.NewGuid().ToString();
            UserId = changed.UserId;
            UpdateUserCommand = changed;
            Identifier = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Renders the identifier and the user id on two lines, each preceded by a CR LF, for
        /// example an Identifier line followed by an indented "UserId: 42" line.
        /// </summary>
        public override string ToString()
        {
            return $"\r\nIdentifier: {Identifier} \r\n    UserId: {UserId}";
        }
    }
}
