/*
 * Command carrying a dialog state, a UTC start time and the activity detail. The constructor sets
 * all three together, and they stay settable afterwards.
 */
using System;

namespace JalveTix.Types.Activities.Dialog
{
    public class InheritStateFromDialog
    {
        public EDialogState State { get; set; }

        public DateTime StartTimeUTC { get; set; }

        public IDialogActivityDetail DetailActivity { get; set; }

        public InheritStateFromDialog(EDialogState state, DateTime startTimeUTC, IDialogActivityDetail activity)
        {
            State = state;
            StartTimeUTC = startTimeUTC;
            DetailActivity = activity;
        }
    }
}
