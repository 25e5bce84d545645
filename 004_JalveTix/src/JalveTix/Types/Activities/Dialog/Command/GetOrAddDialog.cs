/*
 * The response returns a DialogAdded flag, the dialog and a list of its transaction relations.
 * That list stays null unless it is set.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
    using System.Collections.Generic;

    public class GetOrAddDialogRequest
    {
        public DialogToAddDTO DialogToAdd { get; set; }
    }

    public class GetOrAddDialogResponse
    {
        public bool DialogAdded { get; set; }

        public DialogDTO Dialog { get; set; }

        public List<DialogTransactionRelationDTO> DTRelations { get; set; }
    }
}
