/*
 * Request and response shapes for adding a dialog–transaction relation. The response carries a
 * relation DTO and a RelationAdded flag.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
    public class AddDialogTransactionRelationRequest
    {
        public DialogTransactionRelationToAddDTO Relation { get; set; }
    }

    public class AddDialogTransactionRelationResponse
    {
        public DialogTransactionRelationDTO Relation { get; set; }

        public bool RelationAdded { get; set; }
    }
}
