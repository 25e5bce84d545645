/*
 * Adds no members to CallMade. Its constructor runs the base parameterless one, so all three ids
 * start as null.
 */
namespace JalveTix.Types.Activities.Dialog.PendingCalls
{
    public class CallReceived : CallMade
    {
        public CallReceived()
        {
        }
    }
}
