/*
 * A request naming a dialog by its id, together with a DisposedOn timestamp.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
    using System;

    public class DisposeDialogRequest
    {
        public string DialogId { get; set; }
        public DateTime DisposedOn { get; set; }
    }
}
