/*
 * Groups an aggregate dialog id, its participant list and a pending-calls id. The constructor
 * keeps the caller's list object itself, so later changes to that list show here.
 */
using System.Collections.Generic;

namespace JalveTix.Types.Activities.Dialog
{
    public class LinkedDC
    {
        public string AggregateDialogId { get; set; }

        public List<string> Participants { get; set; }

        public string PendingCallsId { get; set; }

        public LinkedDC()
        {
        }

        public LinkedDC(string aggregateDialogId, List<string> participants, string pendingCallsId)
        {
            AggregateDialogId = aggregateDialogId;
            Participants = participants;
            PendingCallsId = pendingCallsId;
        }
    }
}
