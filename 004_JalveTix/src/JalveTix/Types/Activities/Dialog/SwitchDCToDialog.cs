/*
 * Command holding one aggregate dialog id, which the constructor receives as dialogId.
 */
using JalveTix.Types.Event;

namespace JalveTix.Types.Activities.Dialog
{
    public class SwitchDCToDialog
    {
        public string AggregateDialogId
        {
            get;
            set;
        }

        public SwitchDCToDialog(string dialogId)
        {
            AggregateDialogId = dialogId;
        }
    }
}
