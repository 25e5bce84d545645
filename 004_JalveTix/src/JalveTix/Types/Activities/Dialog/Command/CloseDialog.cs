/*
 * Declares an empty internal class, visible only inside its own assembly.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
    internal class CloseDialog
    {
    }
}
