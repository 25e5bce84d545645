/*
 * An empty marker type that holds no data and takes no arguments.
 */
using JalveTix.Types.Event;

namespace JalveTix.Types.Activities.Dialog
{
    public class SetDialogAsLocal
    {
        public SetDialogAsLocal()
        {
        }
    }
}
