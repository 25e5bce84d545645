/*
 * Message carrying a single call GUID, fixed once the constructor assigns it.
 */
namespace JalveTix.Types.Activities.Dialog
{
    public class AssociateCallGuid
    {
        public readonly string CallGuid;

        public AssociateCallGuid(string callGuid)
        {
            CallGuid = callGuid;
        }
    }
}
