/*
 * Command naming the dialog contact id to remove, set either by the constructor or through the
 * DCIdToRemove setter.
 */
namespace JalveTix.Types.Activities.Dialog
{
    public class RemoveParticipant
    {
        public RemoveParticipant()
        {
        }

        public RemoveParticipant(string dialogContactId)
        {
            DCIdToRemove = dialogContactId;
        }

        public string DCIdToRemove
        {
            get;
            set;
        }
    }
}
