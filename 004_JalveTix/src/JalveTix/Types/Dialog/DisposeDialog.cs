/*
 * Empty event type marked obsolete as an error, so any reference to it in source fails to compile.
 * The type itself still exists and can be reached by reflection and serialization.
 */
using System;
using JalveTix.Types.Event;
using System.Diagnostics.CodeAnalysis;

namespace JalveTix.Types.Dialog
{
    [Obsolete("Keeped for compatibility with some v11 Dorvoro build .5 or later events", true)]
    [Serializable]
    public class DisposeDialog : DomainEventBase
    {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage(
                    "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public DisposeDialog()
        {
        }
    }
}
