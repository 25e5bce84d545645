/*
 * Pairs a call guid with a dialog contact id and a dialog id. A parameterless constructor sits
 * alongside the one that sets all three values.
 */
namespace JalveTix.Types.Activities.Dialog.PendingCalls
{
    public class CallMade
    {
        public string CallGuid { get; set; }
        public string DialogContactId { get; set; }
        public string DialogId { get; set; }

        public CallMade() { }
        public CallMade(string callGuid, string dialogContactId, string dialogId)
        {
            CallGuid = callGuid;
            DialogContactId = dialogContactId;
            DialogId = dialogId;
        }
    }
}
