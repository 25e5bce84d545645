/*
 * Empty event type marked obsolete as an error, so referencing it in source fails compilation. It
 * can still be reached by reflection or serialization.
 */
using System;
using JalveTix.Types.Dialog;
using JalveTix.Types.Event;
using System.Diagnostics.CodeAnalysis;

namespace JalveTix.Types.Dialog
{
    [Obsolete("Keeped for compatibility with some v11 Dorvoro build .5 or later events", true)]
    [Serializable]
    public class NewDialog : DomainEventBase
    {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage(
                    "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public NewDialog()
        {
        }
    }
}
